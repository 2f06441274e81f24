/*
 * Alternates an Animator between a default state and an active state at random intervals through
 * its "change" bool. Start checks that both states exist on layer 0, clears the flag and schedules
 * a time. Update raises the flag once that time passes. When the active clip has played through,
 * it zeroes nextChangeTime, so the next frame clears the flag and schedules again.
 */
using UnityEngine;

public class AnimationStateController : MonoBehaviour
{
    public Animator animator;
    public string defState = "def"; 
    public string activeState = "active"; 
    public float minTime = 1f;
    public float maxTime = 5f;

    private float nextChangeTime;

    void Start()
    {
        // 确保 Animator 组件已赋值
        if (animator == null)
        {
            Debug.LogError("Animator component not assigned!");
            return;
        }

        // 检查状态是否存在
        if (!animator.HasState(0, Animator.StringToHash(defState)) ||
            !animator.HasState(0, Animator.StringToHash(activeState)))
        {
            Debug.LogError("One or both states are not found in the Animator Controller!");
            return;
        }

        // 重置 change 为 false
        animator.SetBool("change", false);

        // 初始化切换时间
        SetNextChangeTime();
    }

    void Update()
    {
        // Zero is also the value before any scheduling, so a Start that returned early still gets
        // a schedule on the first frame.
        if (nextChangeTime <= 0)//意味着到时间切换
        {
            animator.SetBool("change", false);
            SetNextChangeTime();
            return;
        }
        if (nextChangeTime > 0 && Time.time >= nextChangeTime)
        {
            if(animator.GetBool("change") == false)
            {
                animator.SetBool("change", true);
            }         
        }
        // Once "change" is true, a normalizedTime of 1 or more in the active state means one full
        // pass of the active clip has ended.
        if (animator.GetBool("change"))
        {
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
            if (stateInfo.IsName(activeState) && stateInfo.normalizedTime >= 1.0f)
            {
                nextChangeTime = 0;
            }
        }
    }

    void SetNextChangeTime()
    {
        // Random.Range on floats can return either bound. With the defaults and Time.time at 10, a
        // delay of 3.2 gives nextChangeTime 13.2.
        float delay = Random.Range(minTime, maxTime);
        nextChangeTime = Time.time + delay;
    }
}
