/*
 * Copies the source animator's controller onto the target while this component is enabled, and
 * puts the target's own controller back on disable. The first replacement saves that original in
 * oldRac.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Animator替换器
/// </summary>
public class AnimatorReplacer : MonoBehaviour
{
    public Animator animator;
    public Animator target;


    private RuntimeAnimatorController oldRac;

    void Start()
    {
        DoReplace();
    }

    void OnEnable()
    {
        DoReplace();
    }

    void DoReplace()
    {
        //替换的话，要把前一个替换的做个存储
        BeforeReplace();

        target.runtimeAnimatorController = animator.runtimeAnimatorController;
    }
    void BeforeReplace()
    {
        if(target == null)
        {
            return;
        }
        // oldRac is set only once, so the second call from Start or OnEnable, or a later
        // re-enable, never saves the swapped-in controller as the original.
        if(oldRac == null)
        {
            map[target] = this;
            oldRac = target.runtimeAnimatorController;            
        }
    }

    void OnDisable()
    {
        if (target == null)
        {
            return;
        }
        if (oldRac != null)
        {
            target.runtimeAnimatorController = oldRac;

            map.Remove(target);
        }
            
    }


    static Dictionary<Animator, AnimatorReplacer> map = new Dictionary<Animator, AnimatorReplacer>();

}
