/*
 * Serializable settings record keyed by key, with defaults for each value.
 */
using UnityEngine;

[System.Serializable]
public class StateGameData
{
    public string key;
    public float incExp =0;
    public float incUnhappy =0;
    public float rate =0;
    public int numberOfTries =1;
    public float time =6;
}
