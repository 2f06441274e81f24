/*
 * Dispatches item use by id. Each ItemCfg pairs an id with an ItemBase component that applies the
 * effect. ItemManager.Start registers the singleton, copies each config's id, name and itself into
 * its component, and maps ids to configs. UseItem looks up the config and delegates to the
 * component's UseItem, running the optional callback only when that returns true.
 */
using System.Collections.Generic;
using UnityEngine;
using Vnml;

[System.Serializable]
public class ItemCfg
{
    public string id;
    public string name;
    public int price;
    public int requiteLevel;
    public string desc;
    public string tip;
    public int maxVal =999;
    public ItemBase itemPrefeb;
}

public class ItemManager :MonoBehaviour
{
    public ItemCfg[] items;
    private static ItemManager inst;
    public UserManager userManager;
    private  Dictionary<string ,ItemCfg>  itemsMap =new  Dictionary<string,ItemCfg>();
    public static ItemManager GetInst()
    {
        return inst;
    }
    void Start()
    {
        // The singleton is set in Start, so GetInst returns null to any caller that runs before
        // this Start.
        inst =this;
        for(int i=0;i<items.Length;i++)
        {        
            ItemCfg  cfg =items[i];
            // The component's own fields are overwritten. If two configs share one component, the
            // later config's values remain.
            cfg.itemPrefeb.id =cfg.id;
            cfg.itemPrefeb.name =cfg.name;
            cfg.itemPrefeb.itemCfg =cfg;
            // With duplicate ids, the later config replaces the earlier one in the map.
            itemsMap[items[i].id]=items[i];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public bool  UseItem(string id,int num,BaseType[] args,System.Action callback)
    {
        // An unknown id logs, returns false and never runs the callback.
        if(itemsMap.ContainsKey(id) ==false)
        {
            Debug.Log("error no suchu item id ="+id);
            return false;
        }
        bool ret = itemsMap[id].itemPrefeb.UseItem(userManager,num,args);
        // 如果有回调函数执行回调
        if(ret && callback !=null)
        {
            callback();
        }
        return ret;
    }
    public bool UseItem(string id,int num,BaseType[] args)
    {
        return UseItem(id,num,args,null);
    }
     public bool UseItem(string id,int num, System.Action callback)
    {
        return UseItem(id,num,null,callback);
    }
    public bool UseItem(string id,int num)
    {
        return UseItem(id,num,null,null);
    }
}
