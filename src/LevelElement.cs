using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelElement : MonoBehaviour
{
    public int level =1;
    public Text txtLevel;
    public TextMeshProUGUI txtProLevel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn each frame because LevelBase rewrites level every frame.
        if(txtLevel !=null)
        {
            txtLevel.text =level+"";
        }
        if(txtProLevel !=null)
        {
            txtProLevel.text =level+"";
        }
        
    }
}
