// The start: plays Unity's part for one short run. It loads the scene, then runs frames and
// clicks through level 1: its detail, the battle, a 3-star win and a purchase of energy.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vnml;

// A loaded save: level 1 won with 2 stars, level 2 unlocked.
Scene.Make<VnmlPlayer>().GetUserExtData().levelStars = new Dictionary<int, int> { [1] = 2, [2] = 0 };
UserManager user = Scene.Player(600, 50, 20);
LevelDetail detail = Scene.Detail();
LevelPages pages = Scene.LevelPage(detail);
EnergyButton energy = Scene.Energy();
ResultBoard board = Scene.Board();

Host.RunFrame();
Print("scene loaded");

pages.levels[0].OnShowDetail();
Host.RunFrame();
Print($"level {detail.level} detail ({detail.star} stars saved): costs {detail.txtRequired.text} gold, start "
    + (detail.startButton.interactable ? "enabled" : "disabled"));

detail.OnStart();
Host.RunFrame();
Print($"battle started: {VnmlPlayer.GetInst().isBattleing}, level UI shown: {pages.gameObject.activeSelf}");

board.ShowWin(1, 3);
Host.RunFrame();
Print($"won level 1 with {board.stars.stars.Count(s => s.activeSelf)} stars: "
    + $"+{board.txtWinGold.text} gold, +{board.txtWinExp.text} exp");

energy.OnConfirm();
energy.OnAddEnergy();
Host.RunFrame();
Print($"bought {energy.txtAdd.text} energy for {energy.txtCost.text} gold, button "
    + (energy.button.interactable ? "enabled" : "disabled"));

void Print(string step)
{
    Console.WriteLine($"== {step}\n   gold {user.GetGold()}, exp {user.GetExp()}, level {user.GetLevel()}, "
        + $"energy {user.GetEnergy()}; level page: "
        + string.Join(", ", pages.levels.Select(b => $"{b.levels[0].val.level} {b.state}")));
}
