using UnityEngine;

/// <summary>
/// Serializable so id-to-clip pairs can be filled in the Inspector.
/// </summary>
[System.Serializable]
public class SoundCfg
{
    public int id;
    public AudioClip clip;
}

public class SoundManager : MonoBehaviour
{
    public SoundCfg[] sounds;
    public AudioSource audioSource;
    private static SoundManager inst;
    public static SoundManager GetInst()
    {
        return inst;
    }
    void Start()
    {
        inst =this;
    }

    /// <summary>
    /// Plays the clip of that name; an unknown name logs and plays nothing.
    /// </summary>
    public void PlayOneShot(string name)
    {
        Play(System.Array.Find(sounds,s =>s.clip.name ==name),name);
    }

    public void PlayOneShotById(int id)
    {
        Play(System.Array.Find(sounds,s =>s.id ==id),id);
    }

    void Play(SoundCfg cfg,object key)
    {
        if(cfg ==null)
        {
            Debug.Log("error no such sound ="+key);
            return;
        }
        audioSource.PlayOneShot(cfg.clip);
    }
}
