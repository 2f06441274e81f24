/*
 * Base for item effects. UseItem returns false when no VnmlPlayer instance exists, and otherwise
 * returns whatever the subclass's _UseItem returns. The two-argument overload passes null args.
 * ItemManager.Start fills id, name and itemCfg.
 */
using Vnml;
using UnityEngine;

public  abstract class ItemBase : MonoBehaviour
{
    
    public string id;
    public string name;
    public ItemCfg itemCfg;
    public abstract bool _UseItem(VnmlPlayer player,  UserManager userManager,int num,BaseType[] args);
    public  bool UseItem(UserManager userManager,int num,BaseType[] args)
    {
        if(VnmlPlayer.GetInst() ==null)
        {
            return false;
        }
        return _UseItem(VnmlPlayer.GetInst(),  userManager,num,args);
        
    }
    public  bool UseItem(UserManager userManager,int num)
    {
        return UseItem(userManager,num,null);
    }
}
