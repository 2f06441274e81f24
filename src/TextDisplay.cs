/*
 * Copies replay into oldReplay each frame, and calls Play on the Text_display state every frame
 * while that flag is set.
 */
using UnityEngine;

public class TextDisplay : MonoBehaviour
{
    public Animator animator;
    public bool replay;
    private bool oldReplay;

    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        if(!replay && oldReplay)
        {
            oldReplay = false;
        }
        if (replay && !oldReplay)
        {
            oldReplay= replay;
        }
        if (oldReplay)
        {
            animator.Play("Text_display");
        }
    }
}
