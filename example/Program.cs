using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the Unity player's part: loads the scene, signs in, runs frames and presses the buttons a player would.
Scene scene = Scene.Build();
GooglePlayConnection.state = GPConnectionState.STATE_CONNECTED;
EngineLoop.Run(1);
Show("Scene loaded");

scene.PackButtons[0].Action();
EngineLoop.Run(0.5f);
Show("Pack 1 chosen");

LevelSelector.Instance.LevelSelectButtons[0].Action();
EngineLoop.Run(2);
Show("Level 1 chosen");

PanelIntroduction.Instance.DismissIntroduction();
EngineLoop.Run(2);
Show("Introduction dismissed");

// The gameplay itself is not in these scripts: its calls to GameManager stand in for it.
GameManager.Instance.AddScore(15);
GameManager.Instance.SetSuperiorScore(25);
GameManager.Instance.GameOver();
EngineLoop.Run(1);
Show("Scored 25, game over");

scene.ContinueButton.GetComponent<Button_ShowAdForContinue>().Action();
EngineLoop.Run(1);
Show("Continued by ad");

GameManager.Instance.AddScore(10);
GameManager.Instance.GameOver();
EngineLoop.Run(1);
Show("Scored 10 more, game over");

HourlyReward.Instance.TryClaimHourlyReward();
EngineLoop.Run(1);
Show("Hourly reward claimed");

HourlyReward.Instance.TryClaimHourlyReward();
EngineLoop.Run(1);
Show("Hourly reward claimed again");

scene.FreeMoneyButton.GetComponent<Button_ShowAdForFreeMoney>().Action();
EngineLoop.Run(1);
Show("Free money ad watched");

void Show(string step)
{
    GameManager game = GameManager.Instance;
    PanelIntroduction intro = PanelIntroduction.Instance;
    Console.WriteLine("== " + step);
    Console.WriteLine("   state " + game.CurrentGameState + ", score " + game.CurrentScore + ", best score widget " + scene.BestScore.text + ", wallet " + UserWallet.Balance);
    Console.WriteLine("   packs: " + string.Join(", ", scene.PackButtons.Select(pack => pack.PackId + (pack.GetComponent<Button>().interactable ? " open" : " locked"))));
    Console.WriteLine("   levels: " + string.Join(", ", LevelSelector.Instance.LevelSelectButtons.Where(button => button.gameObject.activeSelf).Select(button =>
        button.transform.Find("id").GetComponent<Text>().text + (button.GetComponent<Button>().interactable ? " open, stars " + button.transform.Find("Stars Widget").GetComponent<StarsWidget>().Stars.Count(star => star.activeSelf) : " locked"))));
    Console.WriteLine("   level 1 score widget " + scene.LevelScore.text + "; introduction " + (intro.gameObject.activeSelf ? "shown: " + intro.Title1.text + " / " + intro.Title2.text + " / " + intro.Text.text + ", alpha " + intro.GetComponent<CanvasGroup>().alpha.ToString("0.00") : "hidden"));
    Console.WriteLine("   player " + (scene.Player.activeInHierarchy ? "shown" : "hidden") + "; game over panel " + (UIGameplayController.Instance.GameOverPanel.activeInHierarchy ? "shown" : "hidden") + ", new best marker " + (UIGameplayController.Instance.NewHighScoreMarker.activeInHierarchy ? "shown" : "hidden") + ", continue button " + (scene.ContinueButton.activeInHierarchy ? "shown" : "hidden"));
    Console.WriteLine("   reward feedback " + (HourlyReward.Instance.HourlyRewardFeedback.transform.localScale == Vector3.one ? HourlyReward.Instance.HourlyRewardFeedbackText.text : "hidden") + ", remaining time " + scene.RemainingTime.text + ", free money button " + (scene.FreeMoneyButton.activeInHierarchy ? "shown" : "hidden"));
}
