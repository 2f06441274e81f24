/*
 * Tests ButtonTemplate click gating and AnimationSound playback. Sounds creates a SexTopMenu and a
 * SoundManager holding sound 1 (click) and sound 3 (pop). TopMenuButton creates a template with a
 * Button and an Image, a SexTopMenuExtCmd with extData "2", the click sound, and a listener that
 * runs the given action. The tests check which clicks reach the listener and which sounds appear
 * in the log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class ButtonTests : SceneTest
{
    SexTopMenu menu;

    void Sounds()
    {
        menu = Make<SexTopMenu>();
        Make<SoundManager>(s =>
        {
            s.audioSource = s.gameObject.AddComponent<AudioSource>();
            s.sounds = new[]
            {
                new SoundCfg { id = 1, clip = new AudioClip { name = "click" } },
                new SoundCfg { id = 3, clip = new AudioClip { name = "pop" } },
            };
        });
    }

    ButtonTemplate TopMenuButton(System.Action onClick, params GameObject[] checkScales)
    {
        ButtonTemplate template = Make<ButtonTemplate>(t =>
        {
            t.gameObject.AddComponent<Button>();
            t.gameObject.AddComponent<Image>();
            t.button = t.gameObject;
            t.checkScales = checkScales;
            t.extCmd = t.gameObject.AddComponent<SexTopMenuExtCmd>();
            t.extData = "2";
            t.sound = "click";
        });
        // The action runs when the template fires its event. Seeing currentIndex as 2 at that
        // moment shows the extCmd had already applied extData.
        template.onClickEvent.AddListener(() => onClick());
        return template;
    }

    [Fact]
    public void TemplateButtonClicksOnlyAtItsOwnScale()
    {
        Sounds();
        int seen = -1;
        ButtonTemplate template = TopMenuButton(() => seen = menu.currentIndex);
        Host.RunFrame();

        // A click at the button's own scale must run the listener with currentIndex 2 and play
        // click.
        template.OnPointerClick(null);
        Assert.Equal(2, seen);
        Assert.Contains("play sound click", log.ToString());

        (seen, menu.currentIndex) = (-1, 0);
        // At scale 0.9 the click must not run the listener or change currentIndex.
        template.button.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        template.OnPointerClick(null);
        Assert.Equal((-1, 0), (seen, menu.currentIndex));
        Assert.Equal(2, log.ToString().Split("play sound click").Length - 1);

        template.button.transform.localScale = new Vector3(1, 1, 1);
        // With isEnable false, one frame must make the Button non-interactable, and clicks are
        // then ignored.
        template.isEnable = false;
        Host.RunFrame();
        template.OnPointerClick(null);
        Assert.Equal(-1, seen);
        Assert.False(template.GetComponent<Button>().interactable);

        template.isEnable = true;
        Image image = template.GetComponent<Image>();
        image.color = new Color(1, 0, 0, 1);
        // On pointer exit an ordinary button resets its Image to white, while a radio button keeps
        // its color.
        template.OnPointerExit(null);
        Assert.Equal(Color.white, image.color);
        template.isRadio = true;
        image.color = new Color(1, 0, 0, 1);
        template.OnPointerExit(null);
        Assert.Equal(new Color(1, 0, 0, 1), image.color);
    }

    [Fact]
    public void ACheckScalesObjectOffItsFirstScaleBlocksTheClick()
    {
        Sounds();
        int clicks = 0;
        // The linked object starts at scale 2, its first scale, so the first click counts. After
        // it drops to 1, the second click is blocked, leaving one click.
        GameObject linked = new GameObject("linked");
        linked.transform.localScale = new Vector3(2, 2, 1);
        ButtonTemplate template = TopMenuButton(() => clicks++, linked);
        Host.RunFrame();

        template.OnPointerClick(null);
        linked.transform.localScale = new Vector3(1, 1, 1);
        template.OnPointerClick(null);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void AnimationSoundPlaysOnEachEnable()
    {
        Sounds();
        Host.RunFrame();
        // Two plays are expected in all: sound 3 plays on its first enable and again after
        // reactivation, while sound_id 0 adds none.
        AnimationSound sound = Make<AnimationSound>(s => s.sound_id = 3);
        sound.gameObject.SetActive(false);
        sound.gameObject.SetActive(true);
        Make<AnimationSound>(s => s.sound_id = 0);

        Assert.Equal(2, log.ToString().Split("play sound").Length - 1);
        Assert.Contains("play sound pop", log.ToString());
    }
}
