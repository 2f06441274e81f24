/*
 * Shows the result of a level and pays its reward or penalty through ItemManager. ShowWin
 * multiplies the level's gold and exp by the star count and adds a bonus from the highest exp
 * skill owned. It grants item_gold and item_exp and shows the totals. ShowLose charges the level's
 * gold as a negative item_gold use. Close hides the background and both panels.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResultBoard: MonoBehaviour
{
    public int level;
    public int star;
    public StarShow stars;
    public GameObject win;
    public GameObject lose;

    public GameObject bg;

    int earnGold;
    int earnExp;
    public TextMeshProUGUI txtWinGold;
    public TextMeshProUGUI txtWinExp;
    public TextMeshProUGUI txtLoseGold;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowWin(int level,int star)
    {
        stars.star =star;
        bg.SetActive(true);
        win.SetActive(true);
        int gold = StageManager.GetInst().GetEarnGold(level);
        int exp = StageManager.GetInst().GetExp(level);
        earnGold =gold*star;
        earnExp =exp*star;
        int inc_exp =0;
        // Tiers are checked from highest down, so only one bonus applies. For example, exp 40 at 3
        // stars is 120, and exp_lv2 adds 120 more for 240.
        if(UserLevelManager.GetInst().HasSkill("exp_lv3"))
        {
            inc_exp = (int)(1.5f * earnExp);
        }else if(UserLevelManager.GetInst().HasSkill("exp_lv2"))
        {
            inc_exp = (int)(1.0f * earnExp);
        }
        else if(UserLevelManager.GetInst().HasSkill("exp_lv1"))
        {
            inc_exp = (int)(0.5f * earnExp);
        }
        // Gold goes through ItemGold, so it is capped at the level's gold maximum. The label still
        // shows the uncapped earnGold.
        ItemManager.GetInst().UseItem("item_gold",earnGold);
        // A level-up from this exp changes the level that later reward lookups use.
        ItemManager.GetInst().UseItem("item_exp",earnExp + inc_exp);

        txtWinGold.gameObject.SetActive(true);
        txtWinExp.gameObject.SetActive(true);
        txtLoseGold.gameObject.SetActive(false);
        txtWinGold.text = earnGold+"";
        txtWinExp.text = (earnExp+inc_exp )+"";
    }
    public void ShowLose(int level)
    {
        bg.SetActive(true);
        lose.SetActive(true);
        int gold = StageManager.GetInst().GetEarnGold(level);
         // The loss is applied and displayed as a negative amount.
         earnGold =-gold;
         earnExp =0;
         ItemManager.GetInst().UseItem("item_gold",earnGold);
        txtWinGold.gameObject.SetActive(false);
        txtWinExp.gameObject.SetActive(false);
        txtLoseGold.gameObject.SetActive(true);
        txtLoseGold.text = earnGold+"";
    }

    public void Close()
    {
        bg.SetActive(false);
        win.SetActive(false);
        lose.SetActive(false);
    }
}
