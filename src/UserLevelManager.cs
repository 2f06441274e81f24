/*
 * Maps each player level number to its row of caps for exp, gold and energy, built from the levels
 * array in Start; a later row with the same level replaces an earlier one. Before Start, HasLevel
 * finds nothing, and a missing level gives zeros. It also keeps a name-to-value skill map:
 * UpdateSkill adds or overwrites an entry, and HasSkill checks only the name.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UserLevelCfg
{
    public int level;
    public int expMax;
    public int goldMax;
    public int energyMax;
}

/// <summary>
/// The table of player levels, and the skills the player owns.
/// </summary>
public class UserLevelManager : MonoBehaviour
{
    public UserLevelCfg[] levels;
    private static UserLevelManager inst;
    private Dictionary<int ,UserLevelCfg> levelsMap =new Dictionary<int, UserLevelCfg>();
    private Dictionary<string ,int> skills =new Dictionary<string, int>();
    public static UserLevelManager GetInst()
    {
        return inst;
    }
    void Start()
    {
        inst =this;
        for(int i=0;i<levels.Length;i++)
        {
            levelsMap[levels[i].level] =levels[i];
        }
    }

    public bool HasLevel(int level)
    {
        return levelsMap.ContainsKey(level);
    }

    /// <summary>
    /// An unknown level logs and gives an empty row, so each max is 0.
    /// </summary>
    private UserLevelCfg GetCfg(int level)
    {
        if(HasLevel(level) ==false)
        {
            Debug.Log("error no such level ="+level);
            return new UserLevelCfg();
        }
        return levelsMap[level];
    }
    public int GetExpMax(int level)
    {
        return GetCfg(level).expMax;
    }
    public int GetGoldMax(int level)
    {
        return GetCfg(level).goldMax;
    }
    public int GetEnergyMax(int level)
    {
        return GetCfg(level).energyMax;
    }

    public bool HasSkill(string name)
    {
        return skills.ContainsKey(name);
    }
    /// <summary>
    /// A skill set to 0 still counts for HasSkill, since only the key is checked.
    /// </summary>
    public void UpdateSkill(string name,int val)
    {
        skills[name] =val;
    }
}
