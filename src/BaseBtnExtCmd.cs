/*
 * Abstract component base declaring one hook, BeforeClick, for subclasses to implement.
 */
using UnityEngine;

public abstract class  BaseBtnExtCmd :MonoBehaviour
{
    public abstract void BeforeClick();
}
