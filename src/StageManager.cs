using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StageCfg
{
    public int level;
    public int requiredGold;
    public int earnGold;
    public int exp;
}

/// <summary>
/// The table of battle stages: what each costs to start and what a win earns per star.
/// </summary>
public class StageManager : MonoBehaviour
{
    public StageCfg[] stages;
    private static StageManager inst;
    private Dictionary<int ,StageCfg> stagesMap =new Dictionary<int, StageCfg>();
    public static StageManager GetInst()
    {
        return inst;
    }
    void Start()
    {
        inst =this;
        for(int i=0;i<stages.Length;i++)
        {
            stagesMap[stages[i].level] =stages[i];
        }
    }

    /// <summary>
    /// An unknown stage logs and gives an empty row, so each value is 0.
    /// </summary>
    private StageCfg GetCfg(int level)
    {
        if(stagesMap.ContainsKey(level) ==false)
        {
            Debug.Log("error no such stage ="+level);
            return new StageCfg();
        }
        return stagesMap[level];
    }
    public int GetRequiredGold(int level)
    {
        return GetCfg(level).requiredGold;
    }
    public int GetEarnGold(int level)
    {
        return GetCfg(level).earnGold;
    }
    public int GetExp(int level)
    {
        return GetCfg(level).exp;
    }
}
