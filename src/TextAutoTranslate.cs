/*
 * Translates a text label once per enable. Start finds a Text or TextMeshProUGUI, from the fields
 * or on the same object, and keeps its starting text. If both exist, the TextMeshProUGUI text is
 * kept. Update sends that text to LanguageManager once and writes the result to both components.
 * OnEnable clears the flag so that re-enabling translates again.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextAutoTranslate : MonoBehaviour
{
    public Text text;
    public TextMeshProUGUI textMesh;
    private string origin;
    private bool translated =false;
    // Start is called before the first frame update
    void Start()
    {
        if(text == null)
        {
            text =GetComponent<Text>();
        }

        if(textMesh == null)
        {
            textMesh =GetComponent<TextMeshProUGUI>();
        }

        if(text !=null)
        {
            origin = text.text;
        }

        if(textMesh !=null)
        {
            origin =textMesh.text;
        }
    }

    private void OnEnable()
    {
        translated =false;
    }
    // Update is called once per frame
    void Update()
    {
        if(translated)
        {
            return;
        }
        // Always translates the starting text, not the current label, so repeated passes never
        // translate an already translated string.
        string translated_text =LanguageManager.GetInst().DoTranslate(origin);
        if(textMesh != null)
        {
            Debug.Log("before txt="+textMesh.text+",after="+translated_text);
            textMesh.text = translated_text;
            // Rebuilds the mesh now, so layout code reading it this frame sees the new text.
            textMesh.ForceMeshUpdate();
        }
        if(text !=null)
        {
            text.text = translated_text;
        }
        translated =true;
    }
}
