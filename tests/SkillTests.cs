/*
 * Tests the blackjack skill tree. Each BlackJackSkillButton has a star cost and a list of buttons
 * it requires. Skills are bought through OnUpgrade from UserManager's stars and recorded in
 * UserLevelManager. An empty UserLevelCfg table is enough for these checks.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class SkillTests : SceneTest
{
    /// <summary>
    /// Builds a skill button with its plus button, its disabled and locked markers and its icon,
    /// with the given name, cost and required buttons.
    /// </summary>
    static BlackJackSkillButton Skill(string name, int cost, params BlackJackSkillButton[] required)
    {
        return Make<BlackJackSkillButton>(b =>
        {
            b.gameObject.AddComponent<SkillTreeButton>();
            b.name = name;
            b.cost = cost;
            b.required = required;
            b.plusButton = Make<Button>();
            b.plusDisable = new GameObject("plus disabled");
            b.locked = new GameObject("locked");
            b.icon = Make<Image>();
        });
    }

    [Fact]
    public void StarsBuySkillsAlongTheTree()
    {
        // Five stars: A costs 2 and is open, B requires A, and C costs 4 and can be afforded now.
        UserManager user = Make<UserManager>(u => u.totalStar = 5);
        Make<UserLevelManager>(m => m.levels = new UserLevelCfg[0]);
        BlackJackSkillManager manager = Make<BlackJackSkillManager>(m => m.txtCost = Make<TextMeshProUGUI>());
        BlackJackSkillButton a = Skill("A", 2);
        BlackJackSkillButton b = Skill("B", 2, a);
        BlackJackSkillButton c = Skill("C", 4);
        manager.buttons = new[] { a, b, c };
        Host.RunFrame();

        Assert.True(a.plusButton.interactable);
        Assert.False(b.plusButton.interactable);
        Assert.True(c.plusButton.interactable);

        // Buying A uses 2 stars and leaves 3. That shows A's icon, opens B and leaves C's cost of
        // 4 out of reach.
        a.OnUpgrade();
        Assert.Equal((2, 3), (user.GetUsedStar(), c.restStar));
        Assert.True(UserLevelManager.GetInst().HasSkill("A"));
        Host.RunFrame();
        Assert.True(a.icon.gameObject.activeSelf);
        Assert.False(a.plusButton.gameObject.activeSelf || a.locked.activeSelf);
        Assert.True(b.plusButton.interactable);

        // With only 3 stars left, upgrading C must change nothing.
        c.OnUpgrade();
        Assert.Equal(2, user.GetUsedStar());
        Assert.False(UserLevelManager.GetInst().HasSkill("C"));
        Host.RunFrame();
        Assert.False(c.plusButton.interactable);

        // Hovering over B must show its cost of 2 in the manager's cost text.
        b.OnPointerEnter(null);
        Host.RunFrame();
        Assert.Equal("2", manager.txtCost.text);
    }

    [Fact]
    public void ASkillIsUnlockedOnlyWithItsWholeChain()
    {
        Make<UserLevelManager>(m => m.levels = new UserLevelCfg[0]);
        Host.RunFrame();
        BlackJackSkillButton a = new GameObject().AddComponent<BlackJackSkillButton>();
        BlackJackSkillButton b = new GameObject().AddComponent<BlackJackSkillButton>();
        BlackJackSkillButton c = new GameObject().AddComponent<BlackJackSkillButton>();
        (a.name, b.name, c.name) = ("A", "B", "C");
        b.required = new[] { a };
        c.required = new[] { b };
        // B and C are recorded as owned, but C stays locked until A, the start of its chain, is
        // unlocked too.
        UserLevelManager.GetInst().UpdateSkill("B", 1);
        UserLevelManager.GetInst().UpdateSkill("C", 1);

        Assert.False(c.IsUnlockedSkill());
        a.UnLockSkill();
        Assert.True(c.IsUnlockedSkill());
    }
}
