/*
 * Checks the hourly reward. Claiming pays one of the possible rewards and starts a cooldown, and
 * the dates go to a save file in the per-case data folder. They come back on restart and on focus,
 * reminders are rebuilt on a five-second cycle, and the free-money ad pays through the wallet.
 * Each case builds the scene and runs one second before acting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class HourlyRewardTests : SceneTest
{
    /// <summary>
    /// persistentDataPath is a fresh temporary folder for each case, so this file starts absent.
    /// </summary>
    static string SaveFile { get { return Path.Combine(Application.persistentDataPath, "hr.txt"); } }

    [Fact]
    public void ClaimPaysARewardThenCoolsDown()
    {
        Scene.Build();
        EngineLoop.Run(1);
        HourlyReward reward = HourlyReward.Instance;
        reward.firstTime = true;
        reward.TryClaimHourlyReward();

        // Prefs are wiped for each case, so the wallet starts empty and the balance equals the
        // amount paid.
        int paid = UserWallet.Balance;
        Assert.Contains(paid, reward.PossibleRewards);
        Assert.Equal("+" + paid, reward.HourlyRewardFeedbackText.text);
        Assert.Equal(Vector3.one, reward.HourlyRewardFeedback.transform.localScale);
        Assert.Contains("[Audio] Managers plays Claim", Output);
        Assert.Contains("[Animation] Chest plays UnlockClosedChest (Once)", Output);
        Assert.True(File.Exists(SaveFile));
        // The particles and the score text are expected between 0.4 and 0.5 s after the claim, not
        // before.
        EngineLoop.Run(0.4f);
        Assert.DoesNotContain("[Particles]", Output);
        EngineLoop.Run(0.1f);
        Assert.Contains("[Particles] Unlock Particles play", Output);
        Assert.Contains("[Animation] Reward Feedback plays Scoring Text", Output);

        reward.TryClaimHourlyReward();
        // A second claim during the cooldown pays nothing.
        Assert.Equal(paid, UserWallet.Balance);
    }

    [Fact]
    public void SaveFileKeepsTheDatesAcrossScenesAndFocus()
    {
        Scene.Build();
        EngineLoop.Run(1);
        HourlyReward.Instance.TryClaimHourlyReward();
        DateTime claimed = HourlyReward.Instance.LastRewardDate;

        // A reset followed by a new build stands for a restart, and the claim date must come back
        // from the file.
        EngineLoop.Reset();
        Scene.Build();
        EngineLoop.Run(1);
        HourlyReward reward = HourlyReward.Instance;
        Assert.Equal(claimed, reward.LastRewardDate);
        Assert.False(reward.IsRewardAvailable());

        reward.LastRewardedActionDate = claimed;
        // Losing focus saves the date set just before; regaining focus loads it back over the
        // MinValue written in between.
        EngineLoop.Focus(false);
        reward.LastRewardedActionDate = DateTime.MinValue;
        EngineLoop.Focus(true);
        Assert.Equal(claimed, reward.LastRewardedActionDate);

        reward.DEBUG_ClearHourlyRewardFile();
        Assert.False(File.Exists(SaveFile));
    }

    [Fact]
    public void MissingFileKeepsTheDatesAndAnotherDateFormatThrows()
    {
        Scene.Build();
        EngineLoop.Run(1);
        HourlyReward reward = HourlyReward.Instance;
        // No file exists yet, so start-up logs an open error, and LoadLocally returns false
        // without touching the dates.
        Assert.Contains("Error: Could not Open the file: " + SaveFile, Output);
        reward.LastRewardDate = new DateTime(2026, 1, 2);
        Assert.False(reward.LoadLocally());
        Assert.Equal(new DateTime(2026, 1, 2), reward.LastRewardDate);

        // A day-first date with slashes is not the format the loader parses, so loading ends in a
        // FormatException.
        File.WriteAllText(SaveFile, "{\"LastRewardDate\":\"02/01/2026 10:00\",\"LastRewardedActionDate\":\"02/01/2026 10:00\"}");
        Assert.Throws<FormatException>(() => reward.LoadLocally());
    }

    [Fact]
    public void RemindersAreRebuiltEveryFiveSecondsUnlessSwitchedOff()
    {
        Scene.Build();
        EngineLoop.Run(1);
        List<string> pending = SA_Singleton<UM_NotificationController>.Instance.Pending;
        // Before any claim the four reminders are due in 320 s, one day, three days and seven
        // days.
        Assert.Equal(4, pending.Count);
        Assert.EndsWith("you forgot to collect your reward! in 320 s", pending[0]);
        Assert.EndsWith(" in 86400 s", pending[1]);
        Assert.EndsWith(" in 259200 s", pending[2]);
        Assert.EndsWith(" in 604800 s", pending[3]);

        HourlyReward.Instance.TryClaimHourlyReward();
        EngineLoop.Run(5);
        Assert.Equal(4, pending.Count);
        // After the claim the first reminder moves to just under 14400 s, four hours less the
        // seconds already run.
        Assert.Matches("Your Surprise Reward is available! in 1439[0-9] s$", pending[0]);

        UserConfig.LocalNotifications = false;
        EngineLoop.Run(5);
        Assert.Empty(pending);
    }

    [Fact]
    public void RemainingTimeWidgetShowsTheCooldownLeft()
    {
        Scene scene = Scene.Build();
        EngineLoop.Run(1);
        HourlyReward.Instance.LastRewardDate = DateTime.Now.AddMinutes(-90);
        EngineLoop.Frame(0.1f);
        // A claim made 90 minutes ago leaves 2 h 30 min of a four-hour cooldown; a fraction of a
        // minute has also passed, so the minutes show truncated as 29.
        Assert.Equal("2H 29M", scene.RemainingTime.text);
    }

    [Fact]
    public void FreeMoneyAdPaysThroughTheWalletAndSavesItsDate()
    {
        Scene scene = Scene.Build();
        EngineLoop.Run(1);
        Assert.True(scene.FreeMoneyButton.activeSelf);
        scene.FreeMoneyButton.GetComponent<Button_ShowAdForFreeMoney>().Action();
        Assert.Equal(100, UserWallet.Balance);
        Assert.InRange(DateTime.Now - HourlyReward.Instance.LastRewardedActionDate, TimeSpan.Zero, TimeSpan.FromSeconds(5));
        Assert.Contains(DateTime.Now.ToString("yyyy-MM-dd"), File.ReadAllText(SaveFile));

        SEC_AdManager.Instance.AdAvailableFreeMoney = false;
        // The button is hidden within 1.1 s of the ad becoming unavailable.
        EngineLoop.Run(1.1f);
        Assert.False(scene.FreeMoneyButton.activeSelf);
    }

    [Fact]
    public void FreeMoneyButtonWithoutAnAdManagerIsHiddenForGood()
    {
        GameObject button = Scene.Add<Button_ShowAdForFreeMoney>("Free Money Button").gameObject;
        EngineLoop.Run(2);
        // With no ad manager in the scene, the button turns itself off.
        Assert.False(button.activeSelf);
    }
}
