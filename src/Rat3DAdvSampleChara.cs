/*
 * Moves this object on the ground plane with the arrow keys, relative to the main camera, and
 * pauses while RatAppManager reports playing. On enable it calls Reset on the camera.
 */
using DG.Tweening;
using RAT;
using UnityEngine;

public class Rat3DAdvSampleChara : MonoBehaviour
{
    void OnEnable()
    {
        RatTpsCamera cam = Camera.main.GetComponent<RatTpsCamera>();
        if(cam != null)
        {
            cam.Reset(1.0f);
        }
    }

    void FixedUpdate()
    {
        if (RatAppManager.IsPlaying())
        {
            return;
        }
        // Inside FixedUpdate, deltaTime is the fixed step: at 0.02 s a step moves 0.1 units, and
        // up plus right moves about 0.14 units overall.
        float move = 5.0f * Time.deltaTime;

        Vector3 diff = Vector3.zero;

        Vector3 forward = Camera.main.transform.forward;
        // Zeroing y before normalizing keeps the speed the same whatever the camera's pitch.
        forward.y = 0;
        forward.Normalize();

        Vector3 right = Camera.main.transform.right;
        right.y = 0;
        right.Normalize();
        
        if (Input.GetKey(KeyCode.UpArrow))
        {
            diff += forward * move;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            diff -= right * move;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            diff += right * move;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            diff -= forward * move;
        }


        if (diff != Vector3.zero)
        {
            this.transform.position += diff;
        }
        

    }
}
