/*
 * Drives one skill node of a skill tree each frame. Update enables the plus button only when
 * restStar covers cost and every skill in required is unlocked. It also swaps the locked and
 * unlocked visuals, and while IsFocus is set it reports cost to BlackJackSkillManager. OnUpgrade
 * spends cost stars through UserManager, records the skill in UserLevelManager and then tells
 * BlackJackSkillManager the skill name. The pointer handlers only toggle IsFocus, which Update
 * reads.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vnml;


public class BlackJackSkillButton :MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IPointerClickHandler
{
    /// <summary>
    /// Skill key passed to UserLevelManager and BlackJackSkillManager; this field hides the
    /// inherited object name property.
    /// </summary>
    public string name;
    public int cost =1;
    public int totalStar;
    /// <summary>
    /// Only compared against cost in Update; nothing in this class assigns it.
    /// </summary>
    public int restStar;
    public Button plusButton;
    public GameObject plusDisable;
    public GameObject locked;
    public Image icon;
    public BlackJackSkillButton[] required;
    private SkillTreeButton skillTree;
    public bool IsFocus;

    void OnEnable()
    {
        IsFocus = false;
    }
    void Start()
    {
        skillTree=GetComponent<SkillTreeButton>();
    }

    void Update()
    {
        if(restStar<cost)
        {
            plusDisable.SetActive(true);
            plusButton.interactable =false;
        }else
        {
            plusDisable.SetActive(false);
            plusButton.interactable =true;
        }
        // Runs after the star check, so it can only turn the button off. With restStar 3 and cost
        // 1, one locked prerequisite still disables it.
        if(required !=null)
        {
            for(int i=0;i<required.Length;i++)
            {
                if(required[i].IsUnlockedSkill() ==false)
                {
                    plusDisable.SetActive(true);
                    plusButton.interactable =false;
                    break;
                }
            }   
        }
        if(IsUnlockedSkill())
        {
            plusButton.gameObject.SetActive(false);
            locked.SetActive(false);
            icon.gameObject.SetActive(true);
            icon.color =new Color(255,255,255,255);
        }else
        {
            plusButton.gameObject.SetActive(true);
            locked.SetActive(true);
            icon.gameObject.SetActive(false);
            icon.color =new Color(128,128,128,255);
        }
        if(IsFocus)
        {
            // Reported every frame while focused, not only when focus changes.
            BlackJackSkillManager.GetInst().OnUpdateCost(cost);
        }
    }

    /// <summary>
    /// Recursive, so a skill counts as unlocked only if its whole prerequisite chain is unlocked
    /// and UserLevelManager also holds its own key.
    /// </summary>
    public bool IsUnlockedSkill()
    {
        if(required !=null)
        {
            for(int i=0;i<required.Length;i++)
            {
                if(required[i].IsUnlockedSkill() ==false)
                {
                  return false;
                }
            }
        }
        return UserLevelManager.GetInst().HasSkill(name);
    }

    public void UnLockSkill()
    {
        UserLevelManager.GetInst().UpdateSkill(name,1);
    }

    public void OnUpgrade()
    {
        int used =UserManager.GetInst().GetUsedStar();
        int total =UserManager.GetInst().GetTotalStar();
        // Spends nothing when free stars fall short. For example, total 10, used 8 and cost 3
        // gives 2 < 3, so the method returns.
        if(total -used  < cost)
        {
            return;
        }
        UserManager.GetInst().IncUsedStar(cost);
        used =UserManager.GetInst().GetUsedStar();
        total =UserManager.GetInst().GetTotalStar();
        if(used >total)
        {
            UserManager.GetInst().IncUsedStar(used-total);
        }
        // The skill is recorded before the manager is notified with its name.
        UnLockSkill();
        BlackJackSkillManager.GetInst().OnUpgrade(name);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        
        IsFocus = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        
        IsFocus=false;
    }

    /// <summary>
    /// Clicking also sets focus, so the cost is shown even without a hover event.
    /// </summary>
    public void  OnPointerClick(PointerEventData eventData)
    {
        
        IsFocus =true;
    }
}
