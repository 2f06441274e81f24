/*
 * Detail popup for one level. LevelPages.OnShowDetail sets level and star before activating it.
 * Every frame, Update compares gold with StageManager's required gold and shows the amount in red
 * or green. It enables the start button when the gold suffices and lights the first star star
 * objects. OnStart marks the player as battling, swaps the level UI for the game UI and closes the
 * popup.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Vnml;

public class LevelDetail : MonoBehaviour
{
    public GameObject maskPanel;
    public GameObject LevelUI;
    public GameObject gameUI;
    public int level;
    public int star;
    public Text txtProLevel;
    public GameObject[] stars;

    public Button startButton;

    public Image disableButton;
    public TextMeshProUGUI txtRequired;
    public  TextMeshProUGUI txtGreen;
    public  TextMeshProUGUI txtRed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        int gold =UserManager.GetInst().GetGold();
        int required_gold =StageManager.GetInst().GetRequiredGold(level);
        txtRequired.text =required_gold+"";
        // Gold equal to the requirement is enough. Only less disables starting.
        if(gold<required_gold)
        {

            txtRed.text =gold+"";
            txtRed.gameObject.SetActive(true);
            txtGreen.gameObject.SetActive(false);

            // set button disabled
            startButton.interactable =false;
            disableButton.gameObject.SetActive(true);
        }else
        {
            txtGreen.text =gold+"";

            txtRed.gameObject.SetActive(false);

            txtGreen.gameObject.SetActive(true);

            // set button enabled
            startButton.interactable =true;
            disableButton.gameObject.SetActive(false);
        }
        if(txtProLevel !=null)
        {
            txtProLevel.text =level+"";
        }
        for(int i=0;i<stars.Length;i++)
        {
            // Lights the first star entries. Star 0 lights none, and a star count above the array
            // length lights all.
            if(i<=star-1)
            {
                stars[i].SetActive(true);
            }else
            {
                stars[i].SetActive(false);
            }
        }
    }

    public void OnShow()
    {
        maskPanel.SetActive(true);
    }
    
    public void OnClose()
    {
        maskPanel.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public void OnStart()
    {
        VnmlPlayer.GetInst().isBattleing=true;
        LevelUI.SetActive(false);
        gameUI.SetActive(true);
        // Closing hides both the mask and this popup, as OnClose does for the close button.
        OnClose();
    }
}
