using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CustomProgressbar :MonoBehaviour
{
    public RectTransform barPos;
    public TextMeshProUGUI txtCurrent;
    public TextMeshProUGUI txtMax;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both texts must hold integers, or int.Parse throws. For example, 37 of 120 gives 30.83,
        // which rounds up to 31, giving 0.31 of the width.
        int current = int.Parse(txtCurrent.text);
        int max =int.Parse(txtMax.text);
        float p = Mathf.Ceil(100f*current/max) /100f;
        barPos.offsetMax =new Vector2( 0,0);
        barPos.anchorMax =new Vector2(p,1);
    
    }
}
