using UnityEngine;
using Vnml;

/// <summary>
/// Adds gold capped at the level's maximum, and always returns true. A negative num, as
/// EnergyButton passes, stays below the cap and is applied in full. For example, 1000 gold with
/// -500 leaves 500.
/// </summary>
public class ItemGold : ItemBase
{
    public override bool _UseItem(VnmlPlayer player, UserManager manager, int num, BaseType[] args)
    {
        Debug.Log("this is ItemGold debug use item id=" + id+",name="+name+",num="+num);
        int level = manager.GetLevel();
        int _gold = manager.GetGold();
        int max =UserLevelManager.GetInst().GetGoldMax(level);
        int inc_num = num;
        if(_gold+num>max)
        {
            inc_num =max-_gold;
        }
        manager.AddGold(inc_num);
        return true;
    }
}
