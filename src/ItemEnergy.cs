/*
 * Adds energy capped at the level's maximum, and always returns true. For example, energy 90, num
 * 20 and max 100 gives inc_num 10.
 */
using UnityEngine;
using Vnml;


public class ItemEnergy : ItemBase
{
    public override bool _UseItem(VnmlPlayer player, UserManager manager, int num, BaseType[] args)
    {
        Debug.Log("this is ItemEnergy debug use item id=" + id+",name="+name+",num="+num);
        int level = manager.GetLevel();
        int _energy = manager.GetEnergy();
        int max =UserLevelManager.GetInst().GetEnergyMax(level);
        int inc_num = num;
        if(_energy+num>max)
        {
            inc_num =max-_energy;
        }
        manager.AddEnergy(inc_num);
        return true;
    }
}
