/*
 * Hides this object by setting its scale to zero while the RAT player reports memory playback, and
 * restores the scale captured at Start otherwise.
 */
using UnityEngine;

public class MemoryHide : MonoBehaviour
{
    private Vector3 originScale;

	void Start()
    {
        originScale = this.transform.localScale;
        this.transform.localScale = Vector3.zero;
	}
    void OnEnable()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        if (RAT.RatAppManager.instance.ratPlayer.isMemoryPlaying)
        {
            this.transform.localScale = Vector3.zero;
        }
        else
        {
            this.transform.localScale = originScale;
        }
	}
}
