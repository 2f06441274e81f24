/*
 * Gates a UI Button's clicks on scale. A click runs extCmd.BeforeClick and onClickEvent only when
 * isEnable is on and the button, plus any checkScales objects, sit at their resting scale. Awake
 * records those scales and the Image colour. Pointer exit restores the colour for non-radio
 * buttons, and Update keeps the Button's interactable flag in step with isEnable. A configured
 * sound plays on every pointer click, whether or not the click passed the checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonTemplate : MonoBehaviour ,IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
	public GameObject button;

	public String sound = null;
	
	public Text buttonTxt;

	// Start is called before the first frame update
	void Start()
	{
	}

	public bool isEntering = false;

    public bool isEnable = true;

	public bool isRadio= false;

    private Button buttonEvent;
    /// <summary>
    /// 新增的不做scale，但是用来检测和普通按钮一致的其他物体联动的情况
    /// </summary>
    public GameObject[] checkScales = null;//添加的其他检测scale

    public UnityEngine.Events.UnityEvent onClickEvent;

    private Color origin_color;

    Dictionary<GameObject, Vector3> scaleMap = new Dictionary<GameObject, Vector3>();

    public BaseBtnExtCmd extCmd;

    public String extData  = "";
    private Vector3 originalScale;
    void Awake()
    {
        buttonEvent = this.GetComponent<Button>();

        Image image = buttonEvent.GetComponent<Image>();
        if (image != null)
        {
            origin_color = image.color;
        }
        else
        {
            // Without an Image, the remembered colour falls back to opaque black.
            origin_color = new Color(0, 0, 0, 1f);
        }

        RectTransform rectTrans = button.GetComponent<RectTransform>();
        // The button itself also goes into scaleMap, so the later sub-scale loop rechecks it
        // against its Awake scale.
        scaleMap[button] = rectTrans.localScale;

        // The button's own test uses this fixed unit scale rather than its Awake scale, so a
        // button resting at 0.8 never passes.
        originalScale = new Vector3(1.0f, 1.0f, 1.0f);

        if(checkScales != null && checkScales.Length > 0)
        {
            foreach(var scaleObj in checkScales)
            {
                scaleMap[scaleObj] = scaleObj.transform.localScale;
            }
        }

        if(onClickEvent == null)
        {
            onClickEvent = new UnityEngine.Events.UnityEvent();
        }
    }

    private bool IsScaleConditionMet()
    {
        // 这里定义你的判断条件，例如：
        Vector3 scale = button.GetComponent<RectTransform>().localScale;
        Debug.Log("this is test o="+ originalScale.ToString()+",c="+ scale.ToString());
        // 原物体比例必须是 (1,1,1)
        if (scale.x != originalScale.x || scale.y != originalScale.y)
        {
            return false;
        }

        // The scaleMap pass runs only when checkScales has entries; otherwise the unit-scale test
        // is the whole check.
        if (checkScales != null && checkScales.Length > 0)
        {
            foreach(var scaleObj in scaleMap)
            {
                Vector3 subScale = scaleObj.Key.transform.localScale;
                Vector3 iniScale = scaleObj.Value;

                if (subScale.x != iniScale.x || subScale.y != iniScale.y)
                {
                    return false;
                }
            }
        }


        return true;
    }

    private void OnButtonClicked()
    {
        if (!isEnable)
        {
            return;
        }
        Debug.Log("test click scale");
        if (IsScaleConditionMet())
        {
            if(extCmd != null)
            {
                extCmd.BeforeClick();
            }
            onClickEvent?.Invoke();
        }
        else
        {
            Debug.Log("this is test Button click intercepted! Condition not met.");
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
	{
        if (!isEnable)
        {
            return;
        }
        isEntering = true;
    }

	public void OnPointerExit(PointerEventData eventData)
	{
        if (!isEnable)
        {
            return;
        }
        isEntering = false;
        if (!isRadio)
        {
            if (isEnable)
            {
                // Radio buttons skip this reset and keep whatever colour they currently have.
                buttonEvent.GetComponent<Image>().color = origin_color;
            }
           
        }
		
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnButtonClicked();
		
		if(this.sound != null && this.sound.Length > 0)
		{
			SoundManager.GetInst().PlayOneShot(this.sound);
		}
		
	}

    // Update is called once per frame
    void Update()
    {
        // This is re-applied every frame, so toggling isEnable from other code reaches the Button
        // within a frame.
        if (!isEnable)
        {
            buttonEvent.interactable = false;
            return;
        }
        buttonEvent.interactable = true;
    }
}
