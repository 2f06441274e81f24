/*
 * Replaces the inspector curve at start with a three-key curve falling from 1 at time 0, through
 * 0.5 at 0.5, to 0 at 1.
 */
using UnityEngine;
using DG.Tweening;

public class AnimationCurveTool : MonoBehaviour
{
    public AnimationCurve speedCurve;

    void Start()
    {
        speedCurve = new AnimationCurve();
        speedCurve.AddKey(0, 1);
         speedCurve.AddKey(0.5f, 0.5f);
         speedCurve.AddKey(1f, 0f);

        for (int i = 0; i < speedCurve.keys.Length; i++)
        {
            speedCurve.SmoothTangents(i, 0f);
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
