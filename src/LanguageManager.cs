/*
 * Loads translations from JSON files in Resources and serves them by current language. Each
 * LanguageGroup's name is both its Resources path and its map key. A LangType entry ties a
 * VnmlLocale language to the group name in val and to title and trail objects, which Update shows
 * or hides every frame. DoTranslate looks up a whole string, and ReplaceAndDoTranslate translates
 * each ${key} token inside a larger string.
 */
using System.Collections.Generic;
using UnityEngine;
using Vnml;

[System.Serializable]
public class LangItem
{
    public string txt;
    public string val;
}

[System.Serializable]
public class LangData
{
    public LangItem[] lang;
}


[System.Serializable]
public class LangType
{
    public string val;
    public VnmlLocale.Language currentLanguage = VnmlLocale.Language.Japanese;
    public GameObject title;
    public GameObject trail;
}

[System.Serializable]
public class LanguageGroup
{
    public string name;
    public LangData data;
    /// <summary>
    /// Keyed by the source text in txt. A duplicate txt keeps the last val.
    /// </summary>
    public Dictionary<string ,string> translate =new Dictionary<string ,string>();
    public void  InitTranslate()
    {
        for(int i=0;i<data.lang.Length;i++)
        {
            translate[data.lang[i].txt] =data.lang[i].val;
        }
    }

    public string DoTranslate(string txt)
    {
        // A missing key logs and returns the input unchanged.
        if(translate.ContainsKey(txt) ==false)
        {
            Debug.Log("no translage name="+name+",txt="+txt);
            return txt;
        }
        return translate[txt];
    }
}
public class LanguageManager : MonoBehaviour
{
    public LangType[] type;
    public LanguageGroup[] groups;
    public bool isTrail ;
    private Dictionary<string ,LanguageGroup>  map =new Dictionary<string, LanguageGroup>();
    private static LanguageManager inst;
    // Start is called before the first frame update
    void Start()
    {
        inst =this;
        ParseJsonToDictionary();
    }

    public static LanguageManager GetInst()
    {
        return inst;
    }

    // Update is called once per frame
    void Update()
    {
        for(int i=0;i<type.Length;i++)
        {
            if(type[i].title !=null)
            {
                // Only entries matching the current language show their title. The trail of a
                // non-matching entry is left as it was.
                if(type[i].currentLanguage ==VnmlLocale.currentLanguage)
                {
                    type[i].title.SetActive(true);
                    if(type[i].trail !=null)
                    {
                        if(isTrail)
                        {
                            type[i].trail.SetActive(true);
                        }else
                        {
                            type[i].trail.SetActive(false);
                        }                  
                    }
                }else
                {
                    type[i].title.SetActive(false);
                }
            }
        }   
    }

    public void ParseJsonToDictionary()
    {
        for(int i=0;i<groups.Length;i++)
        {
            LanguageGroup group =groups[i];
            string path= group.name;
            // The path is relative to a Resources folder and has no file extension.
            TextAsset jsonTextFile = Resources.Load<TextAsset>(path);
            if (jsonTextFile == null)
            {
                Debug.LogError("Failed to load JSON file. "+ path);
                // A missing file stops the whole loop, so later groups are never loaded or mapped.
                return ;
            }
            // The JSON must be an object with a lang array of txt and val pairs to fill LangData.
            LangData data =JsonUtility.FromJson<LangData>(jsonTextFile.text);
            group.data =data;
            map[group.name] =group;
            group.InitTranslate();
        }
    
    }


    /// <summary>
    /// The first type entry matching the current language wins. With no match, the name Japanese is
    /// returned.
    /// </summary>
    public string GetCurrentLang()
    {
        for(int i=0;i<type.Length;i++)
        {
            if(type[i].currentLanguage == VnmlLocale.currentLanguage)
            {
                return type[i].val;
            }
        }
        return "Japanese";
    }
    public string DoTranslate(string txt)
    {
        string lang = GetCurrentLang();
        // If no group of that name was loaded, the text is returned untranslated.
        if(map.ContainsKey(lang) ==false)
        {
            return txt;
        }
        return  map[lang].DoTranslate(txt);
    }

    /// <summary>
    /// Scans for ${ and the next }, then translates the text between them. For example, "Hi ${a}
    /// ${b" translates a and stops at ${b, which has no closing brace. Only tokens whose
    /// translation differs are recorded. Replace then swaps every occurrence, so "${hp}/${hp}" gets
    /// both replaced.
    /// </summary>
    public string ReplaceAndDoTranslate(string _text)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();

        int startIndex = -1, current_index = 0;
        while ((startIndex = _text.IndexOf("${", current_index)) != -1)
        {
            int indexOf = _text.IndexOf("}", startIndex + 2);
            if (indexOf == -1)
                break;
            int length = indexOf - startIndex + 1;
            string full_str = _text.Substring(startIndex, length);
            string inside_str = full_str.Substring(2, full_str.Length - 3);
            // The search resumes after the closing brace, so matched tokens are never rescanned.
            current_index = indexOf + 1;
            string translated_str =DoTranslate(inside_str);
            Debug.Log("translate name"+inside_str);
            if(translated_str!=inside_str)
            {
                result[full_str] =translated_str;
            }
        }
        // replace
        foreach (string k in result.Keys)
        {
            _text =  _text.Replace(k,result[k]);
        }
        return _text;
    }

}
