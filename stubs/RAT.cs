// Stand-in for the RAT 3D adventure toolkit: the app manager with its player and tutorials, and
// the third-person camera. Plain: the flags it reads are set as the toolkit would set them.
using System.Collections.Generic;
using UnityEngine;

namespace RAT
{
    public class RatPlayer
    {
        public bool isMemoryPlaying;
        public bool isPlaying;
    }

    public class RatAppManager : MonoBehaviour
    {
        public static RatAppManager instance;
        public RatPlayer ratPlayer = new RatPlayer();
        private bool initialized;
        private HashSet<string> readTutorials = new HashSet<string>();

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            initialized = true;
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static bool IsInitialized()
        {
            return instance != null && instance.initialized;
        }

        /// <summary>
        /// True while the player plays a scene.
        /// </summary>
        public static bool IsPlaying()
        {
            return instance.ratPlayer.isPlaying;
        }

        public static bool IsUnreadTutorial(string name)
        {
            return !instance.readTutorials.Contains(name);
        }

        public static void PlayTutorial(string name)
        {
            Debug.Log("play tutorial " + name);
            instance.readTutorials.Add(name);
        }
    }

    public class RatTpsCamera : MonoBehaviour
    {
        public void Reset(float time)
        {
            Debug.Log("reset camera " + time);
        }
    }
}
