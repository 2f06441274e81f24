/*
 * Before a click, parses the button template's extData as an integer and stores it as the
 * SexTopMenu current index. int.Parse throws if extData is not numeric.
 */
using UnityEngine;

public class SexTopMenuExtCmd : BaseBtnExtCmd
{
    private ButtonTemplate buttonTemplate;
    public void Start()
    {
        buttonTemplate =GetComponent<ButtonTemplate>();
    }

    public override void BeforeClick()
    {
        if(buttonTemplate != null)
        {
            Debug.Log("this is jaldavio before click");
            SexTopMenu.GetInst().currentIndex =int.Parse(buttonTemplate.extData);
        }
    }
}
