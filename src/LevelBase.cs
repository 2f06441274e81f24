/*
 * Shows one slot of the level list. LevelPages sets its level number through SetLevel. Every
 * frame, Update reads the stored star count for that level and turns it into a state key: locked
 * below 0, new at 0, otherwise the count as text. It passes the level to every LevelElement and
 * activates only the element whose key equals the state.
 */
using UnityEngine;
using Vnml;

[System.Serializable]
public class LevelElementData
{
    public string key;
    public LevelElement val;
}

public class LevelBase : MonoBehaviour
{
    public string state = "locked";
    private int level;

    public int star;
    public LevelElementData[] levels;
    public LevelPages parent;

    private void OnEnable()
    {
        
    }
    void Update()
    {
        star = VnmlPlayer.GetInst().GetUserExtData().GetLevelStar(level);
        if(star >=0)
        {
            if(star >=1)
            {
                // For example, 2 stars gives state "2", so an element with key "2" must exist for
                // anything to show.
                state =star+""; 
            }else
            {
                state ="new";
            }
        }
        else
        {
            state ="locked";
        }
        for(int i=0;i<levels.Length;i++)
        {
            levels[i].val.level =level;
        }
        for(int i=0;i<levels.Length;i++)
        {
            if(levels[i].key ==state)
            {
                levels[i].val.gameObject.SetActive(true);
            }else
            {
                levels[i].val.gameObject.SetActive(false);
            }
        }
    }

    public void SetLevel(int level)
    {
        this.level =level;
    }

    public void OnShowDetail()
    {
        // Hands this slot's level and current star count to the page controller, which opens the
        // detail view.
        parent.OnShowDetail(level,star);
    }
}
