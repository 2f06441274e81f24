/*
 * Drives level selection through LevelPages, which shows four LevelBase slots per page, and
 * LevelDetail, which opens from a slot and starts a battle. Slot states and page contents come
 * from the saved stars in VnmlPlayer's user data and the gold set by Player.
 */
using System.Linq;
using UnityEngine;
using Vnml;
using Xunit;
using static Scene;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Single throws unless exactly one element in the slot is active, so each use also checks that
    /// a slot shows one state at a time.
    /// </summary>
    static LevelElement Shown(LevelBase slot)
    {
        return slot.levels.Single(e => e.val.gameObject.activeSelf).val;
    }

    [Fact]
    public void LevelPagesShowEachLevelsState()
    {
        // Only level 2 has a saved star, 2. After two frames level 1 must be unlocked with star 0
        // and shown as new, level 2 shows its star, and levels 3 and 4 are locked.
        Make<VnmlPlayer>().GetUserExtData().levelStars[2] = 2;
        Player(0, 0, 0);
        LevelDetail detail = Detail();
        LevelPages pages = LevelPage(detail);
        RunFrames(2);

        Assert.Equal(0, VnmlPlayer.GetInst().GetUserExtData().GetLevelStar(1));
        Assert.Equal(new[] { "new", "2", "locked", "locked" }, pages.levels.Select(b => b.state));
        Assert.Equal(new[] { "1", "2", "3", "4" }, pages.levels.Select(b => Shown(b).txtLevel.text));
        Assert.False(pages.prev.gameObject.activeSelf);
        Assert.True(pages.next.gameObject.activeSelf);

        // Two OnNext calls reach page 3, which holds levels 9 to 11 and hides the fourth slot. A
        // further OnNext must leave currentPage at 3, which counts pages from 1.
        pages.OnNext();
        pages.OnNext();
        RunFrames(2);
        Assert.Equal(new[] { "9", "10", "11" }, pages.levels.Take(3).Select(b => Shown(b).txtLevel.text));
        Assert.False(pages.levels[3].gameObject.activeSelf);
        Assert.False(pages.next.gameObject.activeSelf);
        Assert.True(pages.prev.gameObject.activeSelf);
        pages.OnNext();
        Host.RunFrame();
        Assert.Equal(3, pages.currentPage);

        pages.OnPrev();
        pages.OnPrev();
        RunFrames(2);
        // Back on the first page, slot 1 holds level 2, so the detail must open with level 2 and
        // its saved star.
        pages.levels[1].OnShowDetail();
        Assert.True(detail.gameObject.activeSelf && detail.maskPanel.activeSelf);
        Assert.Equal((2, 2), (detail.level, detail.star));
    }

    [Fact]
    public void LevelDetailStartsABattleOnlyWithEnoughGold()
    {
        Make<VnmlPlayer>();
        UserManager user = Player(40, 0, 0);
        LevelDetail detail = Detail();
        LevelPages pages = LevelPage(detail);
        Host.RunFrame();
        pages.levels[0].OnShowDetail();
        Host.RunFrame();

        // With 40 gold against a cost of 50, the red amount and the disabled button show, and
        // start is not interactable.
        Assert.Equal(("50", "40"), (detail.txtRequired.text, detail.txtRed.text));
        Assert.True(detail.txtRed.gameObject.activeSelf && detail.disableButton.gameObject.activeSelf);
        Assert.False(detail.txtGreen.gameObject.activeSelf || detail.startButton.interactable);

        // Ten more gold makes 50, exactly the cost, which must be enough to enable start.
        user.AddGold(10);
        Host.RunFrame();
        Assert.Equal("50", detail.txtGreen.text);
        Assert.True(detail.txtGreen.gameObject.activeSelf && detail.startButton.interactable);
        Assert.False(detail.txtRed.gameObject.activeSelf || detail.disableButton.gameObject.activeSelf);

        // Starting must mark the player as in battle, show gameUI and close the pages, the detail
        // and its mask.
        detail.OnStart();
        Assert.True(VnmlPlayer.GetInst().isBattleing && detail.gameUI.activeSelf);
        Assert.False(pages.gameObject.activeSelf || detail.gameObject.activeSelf || detail.maskPanel.activeSelf);
    }
}
