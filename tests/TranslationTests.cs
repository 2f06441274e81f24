/*
 * Tests LanguageManager and TextAutoTranslate. Languages builds a manager with one named
 * translation group and two LangType entries, Japanese and English, the English one having a trail
 * object and isTrail set. The tests check the title and trail objects, text translation on startup
 * and on re-enable, placeholder replacement, and the case where the group's file fails to load.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Vnml;
using Xunit;
using static Scene;

public class TranslationTests : SceneTest
{
    static LanguageManager Languages(string group, string val)
    {
        return Make<LanguageManager>(m =>
        {
            m.groups = new[] { new LanguageGroup { name = group } };
            m.type = new[]
            {
                new LangType { val = "Japanese", currentLanguage = VnmlLocale.Language.Japanese, title = new GameObject() },
                new LangType { val = val, currentLanguage = VnmlLocale.Language.English, title = new GameObject(), trail = new GameObject() },
            };
            m.isTrail = true;
        });
    }

    [Fact]
    public void TextsShowTheCurrentLanguage()
    {
        LanguageManager manager = Languages("English", "English");
        Text text = Make<Text>(t => { t.text = "ゴールド"; t.gameObject.AddComponent<TextAutoTranslate>(); });
        TextMeshProUGUI mesh = Make<TextMeshProUGUI>(t => { t.text = "スタート"; t.gameObject.AddComponent<TextAutoTranslate>(); });
        // The language is switched before the first frame, so the texts translate on startup.
        VnmlLocale.currentLanguage = VnmlLocale.Language.English;
        Host.RunFrame();

        Assert.True(manager.type[1].title.activeSelf && manager.type[1].trail.activeSelf);
        Assert.False(manager.type[0].title.activeSelf);
        Assert.Equal(("Gold", "Start"), (text.text, mesh.text));
        // A string with no entry comes back unchanged. Every occurrence of a known ${...}
        // placeholder becomes its translated word, and an unknown placeholder is left as written.
        Assert.Equal("勝利!", manager.DoTranslate("勝利!"));
        Assert.Equal("Level 3 Exp ${unknown}", manager.ReplaceAndDoTranslate("${レベル} 3 ${経験値} ${unknown}"));
        Assert.Equal("Level Level", manager.ReplaceAndDoTranslate("${レベル} ${レベル}"));

        VnmlLocale.currentLanguage = VnmlLocale.Language.Japanese;
        Assert.Equal("ゴールド", manager.DoTranslate("ゴールド"));
        // Once the language is back to Japanese, re-enabling each object must restore its original
        // text.
        text.gameObject.SetActive(false);
        text.gameObject.SetActive(true);
        mesh.gameObject.SetActive(false);
        mesh.gameObject.SetActive(true);
        Host.RunFrame();
        Assert.Equal(("ゴールド", "スタート"), (text.text, mesh.text));
    }

    [Fact]
    public void AGroupWithoutItsFileLogsAndLeavesTextsAlone()
    {
        // The French group's JSON cannot be loaded. The failure must be logged, and translation
        // must then return its input unchanged.
        LanguageManager manager = Languages("French", "French");
        VnmlLocale.currentLanguage = VnmlLocale.Language.English;
        Host.RunFrame();

        Assert.Contains("Failed to load JSON file. French", log.ToString());
        Assert.Equal("ゴールド", manager.DoTranslate("ゴールド"));
    }
}
