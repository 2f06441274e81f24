using UnityEngine;

public class MemoryHide : MonoBehaviour
{
    private Vector3 originScale;

	/// <summary>
	/// Starts hidden; the scale is recorded first, otherwise it would be restored as zero.
	/// </summary>
	void Start()
    {
        originScale = this.transform.localScale;
        this.transform.localScale = new Vector3(0, 0, 0);
	}
    void OnEnable()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // Scaling to zero hides the object while a memory replays without disabling it, so Update
        // keeps running.
        if (RAT.RatAppManager.instance.ratPlayer.isMemoryPlaying)
        {
            this.transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            this.transform.localScale = originScale;
        }
	}
}
