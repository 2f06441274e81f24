/*
 * Holds the player's gold, level, exp, energy and star counts as public fields, with getters and
 * setters that neither clamp nor check, so a negative num in AddGold or AddEnergy subtracts.
 * IsLevelMax asks UserLevelManager, so that manager's Start must have run first.
 */
using UnityEngine;

/// <summary>
/// The player's saved values.
/// </summary>
public class UserManager : MonoBehaviour
{
    public int gold;
    public int level =1;
    public int exp;
    public int energy;
    public int totalStar;
    public int usedStar;
    private static UserManager inst;
    public static UserManager GetInst()
    {
        return inst;
    }
    void Start()
    {
        inst =this;
    }

    public int GetGold()
    {
        return gold;
    }
    public int GetLevel()
    {
        return level;
    }
    public int GetExp()
    {
        return exp;
    }
    public int GetEnergy()
    {
        return energy;
    }
    public void AddGold(int num)
    {
        gold +=num;
    }
    public void AddEnergy(int num)
    {
        energy +=num;
    }
    public void SetNewLevel(int level)
    {
        this.level =level;
    }
    public void SetNewExp(int exp)
    {
        this.exp =exp;
    }

    /// <summary>
    /// The top level is the last one that UserLevelManager has a row for.
    /// </summary>
    public bool IsLevelMax(int level)
    {
        // With levels 1 to 4 loaded, IsLevelMax(3) is false and IsLevelMax(4) is true, since there
        // is no row 5.
        return UserLevelManager.GetInst().HasLevel(level+1) ==false;
    }
    public int GetTotalStar()
    {
        return totalStar;
    }
    public int GetUsedStar()
    {
        return usedStar;
    }
    public void IncUsedStar(int num)
    {
        usedStar +=num;
    }
}
