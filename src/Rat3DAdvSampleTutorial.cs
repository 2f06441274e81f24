/*
 * Plays TutorialGameStart once, after initialization, if it is unread; while it is already read,
 * the check repeats every frame.
 */
using RAT;
using UnityEngine;

public class Rat3DAdvSampleTutorial : MonoBehaviour
{
    private bool isShow = false;
    void Update()
    {
        if (isShow == false && RatAppManager.IsInitialized())
        {
            if (isShow == false && RatAppManager.IsUnreadTutorial("TutorialGameStart"))
            {
                RatAppManager.PlayTutorial("TutorialGameStart");
                isShow = true;
            }
        }
    }
}
