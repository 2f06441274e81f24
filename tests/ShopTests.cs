/*
 * Tests the economy of gold, energy and exp through ItemManager.UseItem, EnergyButton and
 * ResultBoard. Player sets the starting gold, exp and energy in that order, as the exp sums below
 * show. Values are capped: energy at 100, and exp per level at 100, 200 and 300 up to level 4.
 */
using System.Linq;
using UnityEngine;
using Vnml;
using Xunit;
using static Scene;

public class ShopTests : SceneTest
{
    [Fact]
    public void ItemsChangeThePlayersValues()
    {
        Make<VnmlPlayer>();
        UserManager user = Player(950, 80, 90);
        Host.RunFrame();
        ItemManager items = ItemManager.GetInst();
        int callbacks = 0;

        // The callback runs only on a true result: it runs here, but not on the false exp and
        // unknown-item calls below, leaving callbacks at 1.
        Assert.True(items.UseItem("item_gold", 100, () => callbacks++));
        Assert.Equal(1000, user.GetGold());
        items.UseItem("item_gold", -300);
        Assert.Equal(700, user.GetGold());
        // 90 energy plus 30 must be capped at 100.
        items.UseItem("item_energy", 30);
        Assert.Equal(100, user.GetEnergy());
        // 80 exp plus 50 passes level 1's max of 100 and becomes level 2 with 30. The next 10 exp
        // raises no level and reports false, though the exp still becomes 40.
        Assert.True(items.UseItem("item_exp", 50, new[] { new BaseType(1) }));
        Assert.Equal((2, 30), (user.GetLevel(), user.GetExp()));
        Assert.False(items.UseItem("item_exp", 10, () => callbacks++));
        Assert.Equal(1, callbacks);

        Assert.False(items.UseItem("item_unknown", 5, () => callbacks++));
        Assert.Equal((700, 100, 40, 1), (user.GetGold(), user.GetEnergy(), user.GetExp(), callbacks));
    }

    [Fact]
    public void ItemsNeedAPlayer()
    {
        UserManager user = Player(100, 0, 0);
        Host.RunFrame();

        // Without a VnmlPlayer, UseItem must return false and leave gold unchanged.
        Assert.False(ItemManager.GetInst().UseItem("item_gold", 50));
        Assert.Equal(100, user.GetGold());
    }

    [Fact]
    public void ExpCarriesOverEachLevelsOwnMaxAndStaysAtTheTop()
    {
        Make<VnmlPlayer>();
        UserManager user = Player(0, 0, 0);
        Host.RunFrame();

        // 350 exp carries over as 350 - 100 - 200, giving level 3 with 50.
        Assert.True(ItemManager.GetInst().UseItem("item_exp", 350));
        Assert.Equal((3, 50), (user.GetLevel(), user.GetExp()));

        // 50 + 1000 - 300 gives level 4 with 750. Level 4 is the top, so further exp only adds and
        // reports false.
        Assert.True(ItemManager.GetInst().UseItem("item_exp", 1000));
        Assert.Equal((4, 750), (user.GetLevel(), user.GetExp()));
        Assert.False(ItemManager.GetInst().UseItem("item_exp", 100));
        Assert.Equal((4, 850), (user.GetLevel(), user.GetExp()));
    }

    [Fact]
    public void EnergyIsBoughtWithGold()
    {
        Make<VnmlPlayer>();
        UserManager user = Player(600, 0, 50);
        EnergyButton button = Energy();
        Host.RunFrame();

        // Energy costs 500 gold for 100 energy.
        Assert.Equal(("+100", "-500"), (button.txtAdd.text, button.txtCost.text));
        Assert.True(button.enablePanel.activeSelf && !button.disabledPanel.activeSelf && button.button.interactable);
        button.OnConfirm();
        Assert.True(button.confirmPanel.activeSelf);

        // Buying must take 500 of the 600 gold, fill energy to 100 and close the confirm panel.
        // The next frame must disable the button.
        button.OnAddEnergy();
        Assert.Equal((100, 100), (user.GetGold(), user.GetEnergy()));
        Assert.False(button.confirmPanel.activeSelf);
        Host.RunFrame();
        Assert.True(button.disabledPanel.activeSelf && !button.enablePanel.activeSelf);
        Assert.False(button.button.interactable);
    }

    [Fact]
    public void ResultBoardPaysAWinAndTakesALoss()
    {
        Make<VnmlPlayer>();
        UserManager user = Player(100, 0, 0);
        ResultBoard board = Board();
        Host.RunFrame();

        // A level 1 win with 3 stars pays 60 gold and 90 exp: 100 + 60 = 160 gold.
        board.ShowWin(1, 3);
        Assert.Equal((160, 90), (user.GetGold(), user.GetExp()));
        Assert.Equal(("60", "90"), (board.txtWinGold.text, board.txtWinExp.text));
        Host.RunFrame();
        Assert.Equal(3, board.stars.stars.Count(s => s.activeSelf));

        // Owning the exp_lv2 skill must double the exp shown for the same win, from 90 to 180.
        UserLevelManager.GetInst().UpdateSkill("exp_lv2", 1);
        board.ShowWin(1, 3);
        Assert.Equal("180", board.txtWinExp.text);

        // The second win raised gold to 220, so losing level 1 at 20 gold leaves 200.
        board.ShowLose(1);
        Assert.Equal(200, user.GetGold());
        Assert.Equal("-20", board.txtLoseGold.text);
        Assert.True(board.lose.activeSelf && board.txtLoseGold.gameObject.activeSelf);
        Assert.False(board.txtWinGold.gameObject.activeSelf || board.txtWinExp.gameObject.activeSelf);

        board.Close();
        Assert.False(board.bg.activeSelf || board.win.activeSelf || board.lose.activeSelf);
    }
}
