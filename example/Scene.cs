// Builds the game's objects as a scene would: each made inactive, its fields filled as the
// Inspector would, then activated. The start and the tests load the same scene from here.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// The object starts inactive, so AddComponent runs no Awake or OnEnable. Fill sets the fields
    /// first, then SetActive(active) wakes the component with them in place. With active false,
    /// Awake and OnEnable wait until the object is activated, and Start always waits for a
    /// Host.RunFrame.
    /// </summary>
    public static T Make<T>(Action<T> fill = null, bool active = true) where T : Component
    {
        GameObject gameObject = new GameObject(typeof(T).Name);
        gameObject.SetActive(false);
        T component = gameObject.AddComponent<T>();
        fill?.Invoke(component);
        gameObject.SetActive(active);
        return component;
    }

    /// <summary>
    /// Plain objects named "object 0" onward, active from the start.
    /// </summary>
    public static GameObject[] Objects(int count)
    {
        return Enumerable.Range(0, count).Select(i => new GameObject("object " + i)).ToArray();
    }

    /// <summary>
    /// The player's values, the level and stage tables and the items that change them.
    /// </summary>
    public static UserManager Player(int gold, int exp, int energy)
    {
        // UserManager, UserLevelManager and StageManager set their instance in Start, so their
        // GetInst() gives null until the first Host.RunFrame.
        UserManager user = Make<UserManager>(u => { u.gold = gold; u.exp = exp; u.energy = energy; });
        // Level l gets expMax 100 * l, goldMax 1000 * l and energyMax 80 + 20 * l, so level 1 has
        // 100, 1000 and 100. There is no row 5, so level 4 is the top one.
        Make<UserLevelManager>(m => m.levels = Enumerable.Range(1, 4)
            .Select(l => new UserLevelCfg { level = l, expMax = 100 * l, goldMax = 1000 * l, energyMax = 80 + 20 * l }).ToArray());
        // Stage l costs 50 * l gold to start and gives 20 * l gold and 30 * l exp, so stage 1
        // costs 50, gives 20 gold and gives 30 exp.
        Make<StageManager>(m => m.stages = Enumerable.Range(1, 11)
            .Select(l => new StageCfg { level = l, requiredGold = 50 * l, earnGold = 20 * l, exp = 30 * l }).ToArray());
        Make<ItemManager>(m =>
        {
            m.userManager = user;
            m.items = new[]
            {
                new ItemCfg { id = "item_gold", name = "Gold", itemPrefeb = Make<ItemGold>() },
                new ItemCfg { id = "item_exp", name = "Exp", itemPrefeb = Make<ItemExp>() },
                new ItemCfg { id = "item_energy", name = "Energy", itemPrefeb = Make<ItemEnergy>() },
            };
        });
        return user;
    }

    /// <summary>
    /// The level detail, closed until a level is picked.
    /// </summary>
    public static LevelDetail Detail()
    {
        // Left inactive, so RunFrame skips it and none of its messages run until it is activated.
        return Make<LevelDetail>(d =>
        {
            d.maskPanel = new GameObject("mask");
            d.gameUI = new GameObject("game UI");
            d.stars = Objects(3);
            d.startButton = Make<Button>();
            d.disableButton = Make<Image>();
            d.txtRequired = Make<TextMeshProUGUI>();
            d.txtGreen = Make<TextMeshProUGUI>();
            d.txtRed = Make<TextMeshProUGUI>();
        }, false);
    }

    /// <summary>
    /// The level page: four slots, each with an element for every state.
    /// </summary>
    public static LevelPages LevelPage(LevelDetail detail)
    {
        // The slots and their elements are made active inside fill, so each is awake before
        // LevelPages itself wakes.
        LevelPages pages = Make<LevelPages>(p =>
        {
            p.detail = detail;
            p.prev = Make<Button>();
            p.next = Make<Button>();
            p.levels = Enumerable.Range(0, 4).Select(_ => Make<LevelBase>(b =>
            {
                b.parent = p;
                b.levels = new[] { "locked", "new", "1", "2", "3" }.Select(key => new LevelElementData
                {
                    key = key,
                    val = Make<LevelElement>(e => e.txtLevel = Make<Text>()),
                }).ToArray();
            })).ToArray();
        });
        // While the detail stays inactive, as Detail() leaves it, LevelUI is set before any of its
        // Awake or OnEnable runs.
        detail.LevelUI = pages.gameObject;
        return pages;
    }

    public static EnergyButton Energy()
    {
        return Make<EnergyButton>(e =>
        {
            e.disabledPanel = new GameObject("disabled");
            e.enablePanel = new GameObject("enabled");
            e.confirmPanel = new GameObject("confirm");
            e.button = Make<Button>();
            e.txtAdd = Make<TextMeshProUGUI>();
            e.txtCost = Make<TextMeshProUGUI>();
        });
    }

    public static ResultBoard Board()
    {
        return Make<ResultBoard>(r =>
        {
            // StarShow gets its three stars before it wakes; win, lose and bg are plain objects
            // that start active.
            r.stars = Make<StarShow>(s => s.stars = Objects(3));
            r.win = new GameObject("win");
            r.lose = new GameObject("lose");
            r.bg = new GameObject("bg");
            r.txtWinGold = Make<TextMeshProUGUI>();
            r.txtWinExp = Make<TextMeshProUGUI>();
            r.txtLoseGold = Make<TextMeshProUGUI>();
        });
    }
}
