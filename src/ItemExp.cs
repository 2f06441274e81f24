using UnityEngine;
using Vnml;

public class ItemExp : ItemBase
{
    public override bool _UseItem(VnmlPlayer player, UserManager manager, int num, BaseType[] args)
    {
        Debug.Log("this is ItemExp debug use item id=" + id+",name="+name+",num="+num);
        int level = manager.GetLevel();
        int prev_level = level;
        int _exp = manager.GetExp();
        int total_exp = _exp+num;
        int levelDiff =0;
        // Carries leftover exp across level-ups. Each level-up subtracts the max of the level
        // being left. For example, exp 80 plus 50 with max 100 gives one level and 30 exp. At max
        // level the excess stays in exp.
        while(manager.IsLevelMax(level)==false)
        {
            int maxLevelExp = UserLevelManager.GetInst().GetExpMax(level);
            if(total_exp<maxLevelExp)
            {
                break;
            }
            int rest_exp =total_exp-maxLevelExp;
            level+=1;
            levelDiff+=1;
            Debug.Log("this is level up newLevel="+level +",rest_exp="+rest_exp);
            total_exp =rest_exp;
        }
        manager.SetNewLevel(level);
        manager.SetNewExp(total_exp);
       
        // Returns true only when at least one level was gained.
        if(prev_level !=level)
        {
            // 升级
            return true;
        }

        return false;
    }
}
