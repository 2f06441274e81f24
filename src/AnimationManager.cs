/*
 * Registers itself as the static instance on Start and indexes the inspector configs so
 * GetAnimator can find a controller by key. Fewer than 1000 configs go into a list searched
 * linearly, and 1000 or more go into a dictionary. GetAnimator returns null when nothing matches,
 * when cfgs is empty, or before Start runs.
 */
using System.Collections.Generic;
using UnityEngine;



public class AnimationManager : MonoBehaviour
{
    public AnimationCfg[] cfgs;
    private List<AnimationCfg> cfgsList;
    private Dictionary<string, AnimationCfg> cfgsMap;
    static AnimationManager inst;
    public static AnimationManager GetInst()
    {
        return inst;
    }

	void Start()
    {
        inst = this;

        if(cfgs.Length> 0)
        {
            if(cfgs.Length < 1000)//用小点的数据直接列表；大的用map
            {
                cfgsList = new List<AnimationCfg>();
                for(int i = 0;i<cfgs.Length;i++)
                {
                    cfgsList.Add(cfgs[i]);
                }
            }
            else
            {
                cfgsMap = new Dictionary<string, AnimationCfg>();
                for (int i = 0; i < cfgs.Length; i++)
                {
                    // A repeated key keeps its last config here, while the list path returns the
                    // first match instead.
                    cfgsMap[cfgs[i].key] = cfgs[i];
                }
            }
           
        }
    }
	
	void Update()
    {
		
	}

    public RuntimeAnimatorController GetAnimator(string name)
    {
        if(cfgsList != null && cfgsList.Count>0)
        {
            for(int i = 0;i< cfgsList.Count; i++)
            {
                if(cfgsList[i].key == name)
                {
                    return cfgsList[i].animator;
                }
            }
        }
        if(cfgsMap != null && cfgsMap.ContainsKey(name))
        {
            return cfgsMap[name].animator;
        }

        return null;
    }
}
