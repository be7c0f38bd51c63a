/*
 * Holds the score and game state of a run, reachable through a static Instance set in Awake.
 * StartGameplay enters INGAME, and score changes are accepted only in that state. GameOver acts
 * once per run: it notifies each registered GameStateChangeInterface, updates the stored high
 * score in PlayerPrefs, shows the game-over UI and submits scores to Google Play when connected.
 * Continue resumes the run a single time, guarded by Retrying.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {       
    public enum GameState
    {
        INITIALIZATION,
        INGAME,
        GAMEOVER,
        RETRY,
        PAUSE,
        EGG
    }

    /// <summary>
    /// Null when no LevelManager exists.
    /// </summary>
    public Level CurrentLevel
    {
        get
        {
            if (LevelManager.Instance != null)
                return LevelManager.Instance.CurrentLevel;
            return null;
        }
    }
	
	public static GameManager Instance;
    
	/// <summary>
	/// Static, so registered listeners outlive any single GameManager; null entries are skipped
	/// when notifying.
	/// </summary>
	public static List<GameStateChangeInterface> GameStateChangeInterfaces = new List<GameStateChangeInterface>();

    public bool Retrying;
    /// <summary>
    /// Cached copy of the stored high score, read in Start and compared against in GameOver.
    /// </summary>
    int highscore;

    private UnityEngine.UI.Text bestScoreDisplayer;

	int m_CurrentScore;
    GameState m_CurrentGameState;

    /// <summary>
    /// Reads PlayerPrefs on each access, so it reflects a new record as soon as GameOver writes it.
    /// </summary>
    public int HighScore
    {
        get { return PlayerPrefs.GetInt("Player HighScore", 0); }
    }

    public int CurrentScore
    {
        get { return m_CurrentScore; }
    }

    public GameState CurrentGameState
    {
        get { return m_CurrentGameState; }
    }

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () 
	{
        highscore = PlayerPrefs.GetInt("Player HighScore", 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void StartGameplay()
	{
        m_CurrentGameState = GameState.INGAME;
	}

    /// <summary>
    /// From any state other than EGG, including INGAME, this enters EGG; from EGG it goes to
    /// GAMEOVER.
    /// </summary>
    public void ToggleEggSequence()
    {
        if (m_CurrentGameState != GameState.EGG)
            m_CurrentGameState = GameState.EGG;
        else
            m_CurrentGameState = GameState.GAMEOVER;
    }

    public void SaveStateForContinue()
    {
        Debug.LogWarning("[GameManager] Make sure to save everything you need to continue the game on GameOver");
    }

    public void RestoreStateForContinue()
    {
        PlayerScript.Instance.Continue();
    }

    public void GameOver()
    {
        // Repeated calls while already in GAMEOVER do nothing, so events, vibration and
        // submissions happen once per game over.
        if(CurrentGameState != GameState.GAMEOVER)
        {
            SaveStateForContinue();

            m_CurrentGameState = GameState.GAMEOVER;

            GoogleAnalytics.Client.SendEventHit("Game", "End", "Game Over", CurrentScore, false);

            if (UserConfig.Vibration)
                Handheld.Vibrate();

            foreach (var gameStateChangeInterface in GameStateChangeInterfaces)
            {
                if (gameStateChangeInterface != null)
                    gameStateChangeInterface.OnGameOver();
            }

            bool hasNewHighscore = false;

            // Strictly greater, so tying the record is not a new high score. Example: stored 120
            // and score 150 stores 150 and resets both submission flags.
            if (CurrentScore > highscore)
            {
                hasNewHighscore = true;
                highscore = CurrentScore;
                PlayerPrefs.SetInt("Player HighScore", highscore);

                // Marking both flags as unsubmitted makes the checks below submit the new record.
                PlayerPrefs.SetInt("Highscore_Submitted_Facebook",  -1);
                PlayerPrefs.SetInt("Highscore_Submitted_GameCenter", -1);
            }

            if (UIGameplayController.Instance != null)
                UIGameplayController.Instance.ShowGameOver(hasNewHighscore);

            // Only a flag of 1 means the current record was confirmed; -1 or a missing key leads
            // to a submission.
            if (PlayerPrefs.GetInt("Highscore_Submitted_Facebook", -1) != 1)
                SubmitHighScoreToFacebook();

            if (PlayerPrefs.GetInt("Highscore_Submitted_GameCenter", -1) != 1)
                SubmitHighScoreToGameCenter();

            // Posts this run's score, which may be lower than the record submitted above.
            if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
            {
                // OnScoreSubmited unsubscribes itself on the first result it receives.
                GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
                GooglePlayManager.instance.SubmitScoreById(GameConstants.Instance.LeaderboardId_Android, CurrentScore);
            }
        }
    }

    /// <summary>
    /// Logs an error and returns when no high score has been stored; otherwise it reads the stored
    /// value.
    /// </summary>
    public void SubmitHighScoreToFacebook()
    {
            if (!PlayerPrefs.HasKey("Player HighScore"))
            {
                Debug.LogError("[GameManager] No high score to submit to leaderboards");
                return;
            }

            int bestScore = PlayerPrefs.GetInt("Player HighScore");
    }

    /// <summary>
    /// Submits the stored high score, not the current run's score, to the Android leaderboard when
    /// Google Play is connected.
    /// </summary>
    public void SubmitHighScoreToGameCenter()
    {
            if(!PlayerPrefs.HasKey("Player HighScore"))
            {
                Debug.LogError("[GameManager] No high score to submit to leaderboards");
                return;
            }

            int bestScore = PlayerPrefs.GetInt("Player HighScore");
            
          if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
          {
              GooglePlayManager.ActionScoreSubmited += OnHighScoreSubmitedOnGameCenterAndroid;
              GooglePlayManager.instance.SubmitScoreById(GameConstants.Instance.LeaderboardId_Android, bestScore);
          }
    }

    /// <summary>
    /// Unsubscribes first so it handles one result per submission; only success sets the flag to 1,
    /// so after a failure the next game over submits again.
    /// </summary>
    void OnHighScoreSubmitedOnGameCenterAndroid(GP_LeaderboardResult result)
    {
        GooglePlayManager.ActionScoreSubmited -= OnHighScoreSubmitedOnGameCenterAndroid;
        if (result.isSuccess)
        {
            PlayerPrefs.SetInt("Highscore_Submitted_GameCenter", 1);
        }
    }

    /// <summary>
    /// Same pattern for the Game Center event: unsubscribe, then mark the record as submitted only
    /// on success.
    /// </summary>
    void OnHighScoreSubmitedOnGameCenteriOS(ISN_Result result)
    {
        GameCenterManager.OnScoreSubmitted -= OnHighScoreSubmitedOnGameCenteriOS;
        if (result.IsSucceeded)
        {
            PlayerPrefs.SetInt("Highscore_Submitted_GameCenter", 1);
        }
    }

	public void AddScore(int score)
	{
        // Points arriving outside INGAME, such as after game over, are ignored.
        if(m_CurrentGameState == GameState.INGAME)
		    m_CurrentScore +=score;
	}

	public void SetScore(int score)
	{
        if(m_CurrentGameState == GameState.INGAME)
		    m_CurrentScore = score;
	}

    /// <summary>
    /// Raises the score but never lowers it: with 80 current, 60 keeps 80 and 95 sets 95.
    /// </summary>
    public void SetSuperiorScore(int score)
    {
        if (m_CurrentGameState == GameState.INGAME)
        {
            if (m_CurrentScore < score)
                m_CurrentScore = score;
        }
    }

    /// <summary>
    /// Allowed once per run: the first call sets Retrying, a later one logs an error and returns.
    /// The analytics event carries the level id, or 0 when no level is loaded.
    /// </summary>
    public void Continue()
    {
        if(Retrying)
        {
            Debug.LogError("[GameManager] Can't retry because current game is already a retry");
            return;
        }

        int levelId = 0;
        if (LevelManager.Instance != null && LevelManager.Instance.CurrentLevel != null)
            levelId = LevelManager.Instance.CurrentLevel.id;
        GoogleAnalytics.Client.SendEventHit("Game", "Start", "Continue", levelId, false);

        Retrying = true;
        RestoreStateForContinue();

		m_CurrentGameState = GameState.INGAME;
    }

    void OnScoreSubmited(GP_LeaderboardResult result)
    {
        GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
        Debug.Log("Score Submit Result for leaderboard " + result.Leaderboard.Id + " :" + result.message);
    }

    /// <summary>
    /// Freezes game time while the app is unfocused and sets timeScale back to 1 on refocus,
    /// overwriting any other value set elsewhere.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if(focus)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
        }
    }
}
