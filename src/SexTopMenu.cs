using UnityEngine;

/// <summary>
/// The top menu; SexTopMenuExtCmd sets currentIndex before a menu button's listeners run.
/// </summary>
public class SexTopMenu : MonoBehaviour
{
    public int currentIndex;
    private static SexTopMenu inst;
    public static SexTopMenu GetInst()
    {
        return inst;
    }
    void Start()
    {
        inst =this;
    }
}
