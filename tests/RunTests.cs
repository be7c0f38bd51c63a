/*
 * Checks a single run through GameManager. The cases cover scoring only while in game, game over
 * saving and showing the best score, and leaderboard submission when signed in to Google Play.
 * They also cover continuing by ad, the egg toggle and pausing on focus loss. Each case starts
 * from cleared prefs and a signed-out state, builds the scene and runs one second before acting.
 */
using UnityEngine;
using Xunit;

public class RunTests : SceneTest
{
    [Fact]
    public void GameOverSavesTheBestScoreThatTheWidgetShows()
    {
        Scene scene = Scene.Build();
        EngineLoop.Run(1);
        GameManager game = GameManager.Instance;
        game.StartGameplay();
        game.AddScore(5);
        // SetScore replaces the 5 added before it, and SetSuperiorScore then raises 20 to 30, so
        // 30 is both the run score and the new best.
        game.SetScore(20);
        game.SetSuperiorScore(30);
        game.GameOver();
        EngineLoop.Run(1);

        Assert.Equal(GameManager.GameState.GAMEOVER, game.CurrentGameState);
        Assert.Equal(30, game.HighScore);
        Assert.Equal("30", scene.BestScore.text);
        Assert.Contains("[Analytics] Game/End/Game Over 30", Output);
        Assert.Contains("[Device] vibrates", Output);
        Assert.False(scene.Player.activeSelf);
        Assert.True(UIGameplayController.Instance.GameOverPanel.activeSelf);
        // The new-best marker shows because 30 is the first saved score.
        Assert.True(UIGameplayController.Instance.NewHighScoreMarker.activeSelf);
        // Not signed in: nothing is sent and both flags stay reset.
        Assert.DoesNotContain("[Google Play]", Output);
        Assert.Equal(-1, PlayerPrefs.GetInt("Highscore_Submitted_GameCenter"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Highscore_Submitted_Facebook"));
    }

    [Fact]
    public void GameOverWhileSignedInSendsTheBestUntilConfirmedAndEachRunScore()
    {
        Scene.Build();
        // The connection is marked as signed in before the first second runs.
        GooglePlayConnection.state = GPConnectionState.STATE_CONNECTED;
        EngineLoop.Run(1);
        GameManager game = GameManager.Instance;
        game.StartGameplay();
        game.SetScore(12);
        game.GameOver();

        // The best score is sent twice, and the confirmed result sets the GameCenter flag to 1.
        Assert.Equal(2, Count(Output, "[Google Play] score 12 submitted to best_score_leaderboard"));
        Assert.Contains("Score Submit Result for leaderboard best_score_leaderboard :score 12 submitted", Output);
        Assert.Equal(1, PlayerPrefs.GetInt("Highscore_Submitted_GameCenter"));

        game.Continue();
        game.GameOver();
        // After continuing, the second game over sends the run score once more, making a third
        // submission of 12.
        Assert.Equal(3, Count(Output, "[Google Play] score 12 submitted"));
    }

    [Fact]
    public void ScoreCountsOnlyInGameAndSuperiorScoreOnlyRaisesIt()
    {
        Scene.Build();
        EngineLoop.Run(1);
        GameManager game = GameManager.Instance;
        game.AddScore(5);
        game.SetScore(5);
        game.SetSuperiorScore(5);
        // Outside gameplay none of the three calls changes the score.
        Assert.Equal(0, game.CurrentScore);

        game.StartGameplay();
        game.SetScore(20);
        // 10 is below the current 20 and is ignored; 25 is above it and replaces it.
        game.SetSuperiorScore(10);
        Assert.Equal(20, game.CurrentScore);
        game.SetSuperiorScore(25);
        Assert.Equal(25, game.CurrentScore);

        game.GameOver();
        game.AddScore(5);
        // After game over, added points are ignored.
        Assert.Equal(25, game.CurrentScore);
    }

    [Fact]
    public void SecondGameOverChangesNothingAndALowerScoreKeepsTheBest()
    {
        Scene.Build();
        EngineLoop.Run(1);
        GameManager game = GameManager.Instance;
        game.StartGameplay();
        game.SetScore(30);
        game.GameOver();
        game.GameOver();
        Assert.Equal(1, Count(Output, "[Analytics] Game/End"));
        // The second game over is ignored, leaving one analytics end event and one vibration.
        Assert.Equal(1, Count(Output, "[Device] vibrates"));

        UserConfig.Vibration = false;
        game.StartGameplay();
        game.SetScore(10);
        game.GameOver();
        Assert.Equal(30, game.HighScore);
        // 10 is below the stored 30, so the best stays and the marker is hidden.
        Assert.False(UIGameplayController.Instance.NewHighScoreMarker.activeSelf);
        // Vibration is switched off, so this game over adds no vibration.
        Assert.Equal(1, Count(Output, "[Device] vibrates"));
    }

    [Fact]
    public void ContinueByAdBringsThePlayerBackIntoTheRun()
    {
        Scene scene = Scene.Build();
        EngineLoop.Run(1);
        GameManager game = GameManager.Instance;
        game.StartGameplay();
        game.SetScore(8);
        game.GameOver();
        EngineLoop.Run(1);
        Assert.True(scene.ContinueButton.activeInHierarchy);

        scene.ContinueButton.GetComponent<Button_ShowAdForContinue>().Action();
        game.AddScore(4);
        Assert.True(scene.Player.activeSelf);
        Assert.Equal(GameManager.GameState.INGAME, game.CurrentGameState);
        // The run keeps its 8 points, so 4 more make 12.
        Assert.Equal(12, game.CurrentScore);

        SEC_AdManager.Instance.AdAvailableContinue = false;
        EngineLoop.Run(1.1f);
        // With no continue ad available, the button is hidden within 1.1 s.
        Assert.False(scene.ContinueButton.activeSelf);
    }

    [Fact]
    public void EggToggleSwitchesBetweenEggAndGameOver()
    {
        Scene.Build();
        EngineLoop.Run(1);
        GameManager.Instance.ToggleEggSequence();
        Assert.Equal(GameManager.GameState.EGG, GameManager.Instance.CurrentGameState);
        GameManager.Instance.ToggleEggSequence();
        // A second toggle goes from the egg state to GAMEOVER, not back to the state before it.
        Assert.Equal(GameManager.GameState.GAMEOVER, GameManager.Instance.CurrentGameState);
    }

    [Fact]
    public void LosingFocusPausesTheGameUntilItComesBack()
    {
        Scene.Build();
        EngineLoop.Run(1);
        EngineLoop.Focus(false);
        float pausedAt = Time.time;
        EngineLoop.Run(1);
        Assert.Equal(0, Time.timeScale);
        // While paused the time scale is 0, so a further second of loop adds nothing to Time.time.
        Assert.Equal(pausedAt, Time.time);

        EngineLoop.Focus(true);
        // Regaining focus restores the time scale to 1.
        Assert.Equal(1, Time.timeScale);
    }
}
