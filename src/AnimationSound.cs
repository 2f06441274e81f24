using UnityEngine;

public class AnimationSound : MonoBehaviour
{
    public int sound_id;
	void Start()
    {
		
	}
    void OnEnable()
    {
        // A sound_id of zero or less means no sound; the sound plays on every enable, not only the
        // first.
        if(sound_id > 0)
        {
            SoundManager.GetInst().PlayOneShotById(sound_id);
        }
    }
    // Update is called once per frame
    void Update()
    {
		
	}
}
