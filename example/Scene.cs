using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, built in code the way a Unity scene file holds it: the objects, their components and their
/// inspector values. Awake and Start run on the first frame.
/// </summary>
public class Scene
{
    public GameObject Player, ContinueButton, FreeMoneyButton;
    public Text BestScore, LevelScore, RemainingTime;
    public List<LevelPackSelectButton> PackButtons = new List<LevelPackSelectButton>();

    public static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    public static Scene Build()
    {
        Scene scene = new Scene();

        GameObject managers = new GameObject("Managers");
        managers.AddComponent<GameManager>();
        managers.AddComponent<GameConstants>().LeaderboardId_Android = "best_score_leaderboard";
        managers.AddComponent<LevelManager>();
        managers.AddComponent<SEC_AdManager>().FreeMoneyReward = 100;
        managers.AddComponent<AudioSource>();
        managers.AddComponent<SoundManager>();
        scene.Player = Add<PlayerScript>("Player").gameObject;

        UIGameplayController ui = Add<UIGameplayController>("UI");
        ui.GameOverPanel = Add<Image>("Game Over Panel", ui.transform).gameObject;
        ui.GameOverPanel.SetActive(false);
        ui.NewHighScoreMarker = Add<Image>("New Best", ui.GameOverPanel.transform).gameObject;
        scene.ContinueButton = Add<Button_ShowAdForContinue>("Continue Button", ui.GameOverPanel.transform).gameObject;
        scene.BestScore = Add<Text>("Best Score", ui.transform);
        scene.BestScore.gameObject.AddComponent<HighScoreWidget>();

        HourlyReward reward = Add<HourlyReward>("Hourly Reward", ui.transform);
        reward.PossibleRewards = new List<int> { 10, 20, 50 };
        reward.firstTime = false;
        reward.m_SoundOnClaim = new AudioClip { name = "Claim" };
        reward.rewardAnimation = Add<Animation>("Chest", reward.transform);
        reward.unlockParticles = Add<ParticleSystem>("Unlock Particles", reward.transform);
        reward.HourlyRewardFeedbackText = Add<Text>("Reward Feedback", reward.transform);
        reward.HourlyRewardFeedback = reward.HourlyRewardFeedbackText.gameObject;
        reward.HourlyRewardFeedback.transform.localScale = new Vector3(0, 0, 0);
        reward.rewardAmountAnimation = reward.HourlyRewardFeedback.AddComponent<Animation>();
        scene.RemainingTime = Add<Text>("Remaining Time", reward.transform);
        scene.RemainingTime.gameObject.AddComponent<HourlyRewardRemainingTimeWidget>().Suffix = "M";
        scene.FreeMoneyButton = Add<Button_ShowAdForFreeMoney>("Free Money Button", ui.transform).gameObject;

        for (int packId = 1; packId <= 2; packId++)
        {
            GameObject packButton = Add<Button>("Pack " + packId, ui.transform).gameObject;
            Add<Text>("id", packButton.transform).text = packId.ToString();
            Add<Image>("Lock", packButton.transform);
            scene.PackButtons.Add(packButton.AddComponent<LevelPackSelectButton>());
            scene.PackButtons[packId - 1].PackId = packId;
        }

        LevelSelector selector = Add<LevelSelector>("Level Selector", ui.transform);
        for (int id = 1; id <= 4; id++)
        {
            GameObject levelButton = Add<Button>("Level " + id, selector.transform).gameObject;
            Add<Text>("id", levelButton.transform);
            Add<Image>("Image", levelButton.transform);
            StarsWidget stars = Add<StarsWidget>("Stars Widget", levelButton.transform);
            for (int star = 0; star < 3; star++)
                stars.Stars.Add(Add<Image>("Star", stars.transform).gameObject);
            LevelSelectButton button = levelButton.AddComponent<LevelSelectButton>();
            button.PackId = 1;
            button.id = id;
            selector.LevelSelectButtons.Add(button);
        }
        scene.LevelScore = Add<Text>("Level Score", ui.transform);
        ScoreLevelWidget levelScore = scene.LevelScore.gameObject.AddComponent<ScoreLevelWidget>();
        levelScore.PackId = 1;
        levelScore.LevelId = 1;

        PanelIntroduction intro = Add<CanvasGroup>("Panel Introduction", ui.transform).gameObject.AddComponent<PanelIntroduction>();
        intro.m_SelfGameObject = intro.gameObject;
        intro.Title1 = Add<Text>("Title 1", intro.transform);
        intro.Title2 = Add<Text>("Title 2", intro.transform);
        intro.Text = Add<Text>("Text", intro.transform);
        intro.OnDisplaySound = new AudioClip { name = "Introduction" };
        intro.OnDismissSound = new AudioClip { name = "Dismiss" };
        return scene;
    }
}
