/*
 * Tests parts of the RAT sample scene: arrow-key walking relative to the camera, a tutorial that
 * waits for RatAppManager, MemoryHide during memory playback, and the uuid keys of the data
 * records.
 */
using RAT;
using UnityEngine;
using Xunit;
using static Scene;

public class SampleSceneTests : SceneTest
{
    [Fact]
    public void CharaWalksWithTheArrowKeysAlongTheCamerasGround()
    {
        Camera camera = Make<Camera>(c => c.gameObject.AddComponent<RatTpsCamera>());
        // The camera looks down along +z at 45 degrees. Its ground direction is +z, so UpArrow
        // must move the character 0.1 along z and not at all along x.
        camera.transform.forward = new Vector3(0, -1, 1);
        RatAppManager manager = Make<RatAppManager>();
        Rat3DAdvSampleChara chara = Make<Rat3DAdvSampleChara>();
        Assert.Contains("reset camera", log.ToString());
        Host.RunFrame();

        Input.SetKey(KeyCode.UpArrow, true);
        Host.RunFrame();
        Assert.Equal(0, chara.transform.position.x);
        Assert.Equal(0.1f, chara.transform.position.z, 5);

        // With UpArrow and DownArrow both held, the character must stay where it is.
        Input.SetKey(KeyCode.DownArrow, true);
        Host.RunFrame();
        Assert.Equal(0.1f, chara.transform.position.z, 5);

        Input.SetKey(KeyCode.DownArrow, false);
        // While ratPlayer.isPlaying is set, the held UpArrow must not move the character.
        manager.ratPlayer.isPlaying = true;
        Host.RunFrame();
        Assert.Equal(0.1f, chara.transform.position.z, 5);
    }

    [Fact]
    public void TutorialPlaysOnceTheManagerIsReady()
    {
        // The tutorial is made before the manager exists. It must still play exactly once within
        // three frames of the manager appearing, and be marked as read.
        Make<Rat3DAdvSampleTutorial>();
        Host.RunFrame();
        Make<RatAppManager>();
        RunFrames(3);

        Assert.Single(log.ToString().Split('\n'), l => l.Contains("play tutorial TutorialGameStart"));
        Assert.False(RatAppManager.IsUnreadTutorial("TutorialGameStart"));
    }

    [Fact]
    public void MemoryHideHidesItsObjectWhileAMemoryPlays()
    {
        RatAppManager manager = Make<RatAppManager>();
        MemoryHide hide = Make<MemoryHide>(h => h.transform.localScale = new Vector3(2, 2, 2));
        Host.RunFrame();
        Assert.Equal(new Vector3(2, 2, 2), hide.transform.localScale);

        // While a memory plays, MemoryHide must shrink its object to zero scale.
        manager.ratPlayer.isMemoryPlaying = true;
        Host.RunFrame();
        Assert.Equal(Vector3.zero, hide.transform.localScale);
    }

    [Fact]
    public void RecordKeysAreSetOnceFromTheLevel()
    {
        // The second _SetUUID, after level changes to 4, must keep "3", so the key is set only
        // once. NahidaTrainData's key adds its class name around the level.
        BlackJackData blackJack = new BlackJackData { level = 3 };
        blackJack._SetUUID();
        blackJack.level = 4;
        blackJack._SetUUID();
        NahidaTrainData train = new NahidaTrainData { level = 3 };
        train._SetUUID();

        Assert.Equal(("3", "_NahidaTrainData_3"), (blackJack.__uuid, train.__uuid));
    }
}
