/*
 * Runs a timed reward chest: a reward can be claimed on first use or once TimeBetweenRewards has
 * passed since the last claim, and claiming pays a random amount from PossibleRewards into the
 * wallet and plays the chest feedback. The two timestamps are saved as JSON in persistentDataPath,
 * written on each claim and on focus loss, and read back in Awake and on refocus. Every five
 * seconds it cancels and reschedules local notifications for the reward and for day one, three and
 * seven reminders.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public class HourlyReward : MonoBehaviour {
    public static HourlyReward Instance;

    const string SaveFileName = "hr.txt"; // Shortened on purpose as to avoid people trying to edit the file
    /// <summary>
    /// Round-trip format, so the saved text parses back to the same DateTime with ParseExact below.
    /// </summary>
    const string FMT = "O";
    const int SecondsInDay = 86400;

    /// <summary>
    /// Stays DateTime.MinValue until loaded, so the elapsed time is huge and a reward counts as
    /// available.
    /// </summary>
    public DateTime LastRewardDate;
    public DateTime LastRewardedActionDate;

    JSONObject sav;

    /// <summary>
    /// Four hours unless set in the inspector.
    /// </summary>
    public TimeSpan TimeBetweenRewards = new TimeSpan(4, 0, 0);

    public List<int> PossibleRewards = new List<int>();

    void Awake()
    {
        Instance = this;

        LoadLocally();

        // Starts at once and repeats every 5 s, so the scheduled reward notification keeps
        // tracking the remaining cooldown.
        InvokeRepeating("ScheduleLocalNotifications", 0, 5);
    }

    void OnApplicationFocus(bool focused)
    {
        // Goes through Instance rather than this, so with several HourlyReward objects only the
        // last one to run Awake is saved or loaded.
        if (!focused)
        {
            Instance.SaveLocally();
        }
        else
        {
            Instance.LoadLocally();
        }
    }

    /// <summary>
    /// Used by the button, takes in account the state of cooldown.
    /// </summary>
    public void TryClaimHourlyReward()
    {
        if (IsRewardAvailable())
            AttributeReward();
    }

    /// <summary>
    /// Not written to the save file, so each launch starts with true and the first claim of a
    /// session is available regardless of the cooldown.
    /// </summary>
    public bool firstTime = true;
    public bool IsRewardAvailable()
    {
        // Example: a claim at 10:00 with four hours between rewards makes the next one available
        // from 14:00.
        return firstTime || GetTimeSinceLastReward() >= TimeBetweenRewards;
    }

    public GameObject HourlyRewardFeedback;
    public UnityEngine.UI.Text HourlyRewardFeedbackText;

    /// <summary>
    /// Negative when the stored date lies ahead of the device's local time.
    /// </summary>
    public TimeSpan GetTimeSinceLastReward()
    {
        return DateTime.Now - LastRewardDate;
    }

    public int GetRandomReward()
    {
        // The int overload excludes the upper bound, so indices 0 to Count - 1 can be picked; an
        // empty list makes the indexer throw.
        return PossibleRewards[UnityEngine.Random.Range(0, PossibleRewards.Count)];
    }

    public AudioClip m_SoundOnClaim;
    public Animation rewardAnimation;
    public Animation rewardAmountAnimation;
    public ParticleSystem unlockParticles;
	public void AttributeReward()
	{
        SoundManager.Instance.Play(m_SoundOnClaim);

        int gainedReward = GetRandomReward();
        // Resets the feedback's scale to one so the amount text is visible when the chest opens.
        HourlyRewardFeedback.transform.localScale = Vector3.one;
        HourlyRewardFeedbackText.text = "+" + gainedReward.ToString();
        UserWallet.AddMoneyToBalance(gainedReward);
		rewardAnimation.wrapMode = WrapMode.Once;
		rewardAnimation.Play("UnlockClosedChest");
		// Particles and the amount animation start 0.45 s after the chest animation.
		Invoke ("PlayUnlockParticles", 0.45f);
		// Setting the date starts the cooldown, and SaveLocally persists it at once.
		LastRewardDate = DateTime.Now; // Will cooldown after that
		firstTime = false;
        SaveLocally();
    }

    void PlayUnlockParticles()
    {
        unlockParticles.Play();
        rewardAmountAnimation.Play ("Scoring Text");
    }

    /// <summary>
    /// Only stamps and saves the time; it plays no part in the reward cooldown.
    /// </summary>
    public void RewardedActionRewardGiven()
    {
        LastRewardedActionDate = DateTime.Now;
        SaveLocally();
    }

    public string[] DayOneRetentionMessages = { "Doctors say beating a highscore can improve your life!",
                                                "Weather forecast: It's raining highscores today!",
                                                "I heard Paul beat your score in Speed Loop! I know I'd be mad.",
                                                "Spoiler Alert : Your old highscore dies today!",
                                                "Please play Speed Loop today or I'll fail my notification certification.",
                                                "Do not open Speed Loop if you need to get any work done today.",
                                                "Speed Loop here, I'm getting some pretty good vibes about a high score!",
                                                "Breaking News : Your new Speed Loop highscore spotted in the near future!" };

    public string[] DayThreeRetentionMessages = { "Someone there? I need a new highscore!",
                                                    "Wow, three days without trying to beat your highscore!",
                                                    "Did I say something wrong? You did not beat any highscore in three days.."};

    public string[] DaySevenRetentionMessages = {   "Dear diary, it's been seven days and no one has beaten any highscore",
                                                    "Hey it's been a while! How is life? Still rockin' that old highscore?",
                                                    "Scientists say seven straight days without Speed Loop might have a slight negative impact on nothing."};

    public void ScheduleLocalNotifications()
    {
        // Cancelling first makes each 5 s run replace the earlier schedule instead of stacking it;
        // with notifications turned off it returns after cancelling, leaving none.
        SA_Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();
        
        if (!UserConfig.LocalNotifications)
            return;

        if(IsRewardAvailable())
        {
            // An unclaimed reward gets a reminder 320 s (5 min 20 s) from now.
            SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Speed Loop", "Woops, you forgot to collect your reward!", 5 * 60 + 20);
        }
        else
        {
            // Seconds until the cooldown ends; a claim 3 h ago with a 4 h gap gives 3600.
            int remainingTime_s = (int)((LastRewardDate + TimeBetweenRewards) - DateTime.Now).TotalSeconds;

            SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Speed Loop", "Your Surprise Reward is available!", remainingTime_s);
        }
        
        // Day one retention
        SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Speed Loop", DayOneRetentionMessages[UnityEngine.Random.Range(0, DayOneRetentionMessages.Length)], SecondsInDay);

        // Day three retention (various messages sent)
        SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Speed Loop", DayThreeRetentionMessages[UnityEngine.Random.Range(0, DayThreeRetentionMessages.Length)], SecondsInDay * 3);
        
        // Day seven retention (various messages sent)
        SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("Speed Loop", DaySevenRetentionMessages[UnityEngine.Random.Range(0, DaySevenRetentionMessages.Length)], SecondsInDay * 7);
    }

    /// <summary>
    /// Stores only the two dates, as strings in the round-trip format.
    /// </summary>
    public JSONObject ToJSON()
    {
        JSONObject json = new JSONObject();
        json.AddField("LastRewardDate", LastRewardDate.ToString(FMT));
        json.AddField("LastRewardedActionDate", LastRewardedActionDate.ToString(FMT));

        return json;
    }
	
    public void SaveLocally()
    {
        string fileName = Path.Combine(Application.persistentDataPath, SaveFileName);

        // The whole file is overwritten on each save.
        using (StreamWriter outputFile = new StreamWriter(fileName))
        {
            outputFile.Write(ToJSON().ToString(true));
        }

        Debug.Log("Saved to : " + fileName);
    }

    public void FillValuesFromJSON(JSONObject json)
    {
        // Throws if a field is missing or its text is not in the round-trip format; no default is
        // applied.
        LastRewardDate = DateTime.ParseExact(json.GetField("LastRewardDate").str, FMT, DateTimeFormatInfo.InvariantInfo);
        LastRewardedActionDate = DateTime.ParseExact(json.GetField("LastRewardedActionDate").str, FMT, DateTimeFormatInfo.InvariantInfo);
    }

    public bool LoadLocally()
    {
        string fileName = Path.Combine(Application.persistentDataPath, SaveFileName);

        // On first launch there is no file, so this logs an error, returns false and leaves the
        // dates unchanged.
        if (File.Exists(fileName))
        {
            using (StreamReader inputFile = File.OpenText(fileName))
            {
                JSONObject inputJSON = new JSONObject(inputFile.ReadToEnd());
                FillValuesFromJSON(inputJSON);
            }
        }
        else
        {
            Debug.LogError("Could not Open the file: " + fileName + " for reading.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Deletes only the file; the dates in memory remain, so the next focus loss writes them back.
    /// </summary>
    public void DEBUG_ClearHourlyRewardFile()
    {
        string fileName = Path.Combine(Application.persistentDataPath, SaveFileName);

        if (File.Exists(fileName))
        {
            File.Delete(fileName);
        }
        else
        {
            Debug.LogError("Could not find the file: " + fileName + " for deleting.");
            return;
        }
    }
}
