/*
 * Sells a fixed amount of energy for gold. Update refreshes both labels every frame and enables
 * the button only when gold is at least costGold. OnConfirm opens the confirmation panel.
 * OnAddEnergy charges the gold and grants the energy, and OnCancel closes the panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EnergyButton : MonoBehaviour
{
    public int costGold=500;
    public int addEnergy=100;
    public GameObject disabledPanel;
    public GameObject enablePanel;
    public GameObject confirmPanel;
    public Button button;
    public TextMeshProUGUI txtAdd;
    public TextMeshProUGUI txtCost;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnEnable()
    {
        // Each time the object is enabled, the confirmation panel starts hidden.
        confirmPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        txtAdd.text ="+"+addEnergy.ToString();
        txtCost.text ="-"+costGold.ToString();
        // Equal gold is enough. Only less than costGold disables the button.
        if(UserManager.GetInst().GetGold()<costGold)
        {
            disabledPanel.SetActive(true);
            enablePanel.SetActive(false);
            button.interactable =false;
            
        }else
        {
            disabledPanel.SetActive(false);
            enablePanel.SetActive(true);
            button.interactable =true;
        }
    }

    public void OnConfirm()
    {
        confirmPanel.SetActive(true);
    }

    public void OnAddEnergy()
    {
        // Gold is charged by using item_gold with a negative amount. Energy is granted only when
        // that call returns true, and the panel closes either way.
        if(ItemManager.GetInst().UseItem("item_gold",-costGold))
        {
            ItemManager.GetInst().UseItem("item_energy",addEnergy);
        }     
        confirmPanel.SetActive(false);
    }

    public void OnCancel()
    {
        Debug.Log("no cancel ");
        confirmPanel.SetActive(false);
    }
}
