// Stand-in for Unity's assets and their players (UnityEngine): animators and clips, curves,
// materials and shaders, sprites, audio, Resources and JsonUtility. Plain: nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    /// <summary>
    /// Its states are its clips; the first is the default state.
    /// </summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips;
    }

    public struct AnimatorStateInfo
    {
        string state;
        public float normalizedTime { get; }

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name)
        {
            return name == state;
        }
    }

    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        string state;
        float stateTime;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// Uses string.GetHashCode, which .NET may vary between runs, unlike Unity's hash, which
        /// stays fixed for a name.
        /// </summary>
        public static int StringToHash(string name)
        {
            return name.GetHashCode();
        }

        /// <summary>
        /// layerIndex is ignored and any clip of the controller counts, where Unity checks the
        /// given layer.
        /// </summary>
        public bool HasState(int layerIndex, int stateID)
        {
            return runtimeAnimatorController.animationClips.Any(c => StringToHash(c.name) == stateID);
        }

        public void Play(string stateName)
        {
            state = stateName;
            stateTime = 0;
        }

        /// <summary>
        /// Moves the current state on; the host loop calls it once a frame.
        /// </summary>
        public void Update(float deltaTime)
        {
            stateTime += deltaTime;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimationClip[] clips = runtimeAnimatorController.animationClips;
            AnimationClip clip = Array.Find(clips, c => c.name == state) ?? clips[0];
            return new AnimatorStateInfo(clip.name, stateTime / clip.length);
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = outTangent = 0;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];

        /// <summary>
        /// A second key at a time that already has one is added too, unlike Unity, which adds none
        /// and returns -1.
        /// </summary>
        public int AddKey(float time, float value)
        {
            keys = keys.Append(new Keyframe(time, value)).OrderBy(k => k.time).ToArray();
            return Array.FindIndex(keys, k => k.time == time);
        }

        /// <summary>
        /// Gives the key one tangent, the slope between its neighbours.
        /// </summary>
        public void SmoothTangents(int index, float weight)
        {
            // weight is ignored here, unlike Unity, where it shapes the tangents.
            Keyframe before = keys[Math.Max(index - 1, 0)];
            Keyframe after = keys[Math.Min(index + 1, keys.Length - 1)];
            float slope = after.time > before.time ? (after.value - before.value) / (after.time - before.time) : 0;
            keys[index].inTangent = keys[index].outTangent = slope;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader, unlike Unity, which gives null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Shader shader;
        readonly Dictionary<string, object> values;

        public Material(Shader shader)
        {
            this.shader = shader;
            values = new Dictionary<string, object>();
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            values = new Dictionary<string, object>(source.values);
        }

        internal override Object Copy()
        {
            return new Material(this);
        }

        public void SetVector(string name, Vector2 value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetColor(string name, Color value) => values[name] = value;
        public Vector2 GetVector(string name) => Get<Vector2>(name);
        public float GetFloat(string name) => Get<float>(name);
        public Color GetColor(string name) => Get<Color>(name);

        T Get<T>(string name)
        {
            return values.TryGetValue(name, out object value) ? (T)value : default;
        }
    }

    public class SpriteRenderer : Component
    {
        public Material material;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// A stand-in speaker: it logs the clip that it plays.
    /// </summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("play sound " + clip.name);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/path.json next to the program; null when it is missing.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}
