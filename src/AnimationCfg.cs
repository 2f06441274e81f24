/*
 * Pairs a string key with an animator controller for lookup by key.
 */
using UnityEngine;

[System.Serializable]
public class AnimationCfg
{
    public string key;
    public RuntimeAnimatorController animator;
}
