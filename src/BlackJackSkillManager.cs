/*
 * Each frame, hands every skill button the player's total stars and the stars left (total minus
 * used), both read from UserManager. OnUpgrade refreshes them at once, and OnUpdateCost writes a
 * cost into the text. inst is set in Start, so GetInst() gives null before then.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// The skill tree: hands each button the player's stars and shows the focused skill's cost.
/// </summary>
public class BlackJackSkillManager : MonoBehaviour
{
    public BlackJackSkillButton[] buttons;
    public TextMeshProUGUI txtCost;
    private static BlackJackSkillManager inst;
    public static BlackJackSkillManager GetInst()
    {
        return inst;
    }
    void Start()
    {
        inst =this;
    }

    void Update()
    {
        UpdateStars();
    }

    void UpdateStars()
    {
        int total =UserManager.GetInst().GetTotalStar();
        int rest =total -UserManager.GetInst().GetUsedStar();
        for(int i=0;i<buttons.Length;i++)
        {
            buttons[i].totalStar =total;
            buttons[i].restStar =rest;
        }
    }

    public void OnUpdateCost(int cost)
    {
        txtCost.text =cost+"";
    }

    public void OnUpgrade(string name)
    {
        UpdateStars();
        Debug.Log("upgrade skill name="+name);
    }
}
