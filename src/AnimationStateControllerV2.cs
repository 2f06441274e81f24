/*
 * Cycles an Animator between a default state and an active state at random intervals by calling
 * Play directly. When the scheduled time passes, Update plays the active state from the default
 * one. It zeroes nextChangeTime once the active clip reaches normalizedTime 1, or at once if the
 * layer is in any other state. The next frame then clears "change", plays the default state when
 * the controller has the active state, and schedules a new time.
 */
using UnityEngine;

public class AnimationStateControllerV2 : MonoBehaviour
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

        // 初始化切换时间
        SetNextChangeTime();
    }

    void Update()
    {
        if (nextChangeTime <= 0)//意味着到时间切换
        {
            animator.SetBool("change", false);
            if (animator.HasState(0, Animator.StringToHash(activeState)))
            {
                animator.Play(defState);
            }
            SetNextChangeTime();
            return;
        }
        if (nextChangeTime > 0 && Time.time >= nextChangeTime)
        {
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
            if (stateInfo.IsName(defState))
            {
                animator.Play(activeState);
            }
            else if (stateInfo.IsName(activeState))
            {
                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                {
                    nextChangeTime = 0;
                }
            }
            else
            {
                // An unexpected state ends the cycle at once instead of waiting for a clip to
                // finish.
                nextChangeTime = 0;
            }         
        }
    }

    void SetNextChangeTime()
    {
        float delay = Random.Range(minTime, maxTime);
        nextChangeTime = Time.time + delay;
    }
}
