/*
 * Keeps the top two submitted scores with their names, refreshes the text fields and plays a scale
 * bump on the slot that changed. A score above the best moves the old best down to runner-up and
 * plays the high-score sound. A score above only the runner-up replaces the runner-up.
 */
using UnityEngine;

public class MP_HighScoreWidget : MonoBehaviour 
{
    public static MP_HighScoreWidget Instance;

    public GameObject m_BestGO;
    public UnityEngine.UI.Text m_BestNameDisplayer;
    public UnityEngine.UI.Text m_BestScoreDisplayer;
    public GameObject m_RunnerUpGO;
    public UnityEngine.UI.Text m_RunnerUpNameDisplayer;
    public UnityEngine.UI.Text m_RunnerUpScoreDisplayer;

    private string BestName;
    private int BestScore;
    private bool best = false;

    private string RunnerUpName;
    private int RunnerUpScore;

    public AudioClip NewHighScoreSound;

    void Awake()
    {
        Instance = this;
    }

    public void SubmitScore(int score, string name)
    {
        // Both comparisons are strict, so a score equal to a held one changes nothing. Because
        // both scores start at 0, a score of 0 or less is never recorded.
        if (score > BestScore)
        {
            RunnerUpName = BestName;
            RunnerUpScore = BestScore;
            BestScore = score;
            BestName = name;

            UpdateDisplay();

            BumpBest();

            SoundManager.Instance.Play(NewHighScoreSound);
        }
        else if (score > RunnerUpScore)
        {
            RunnerUpName = name;
            RunnerUpScore = score;

            UpdateDisplay();

            BumpRunnerUp();
        }
    }

    public void UpdateDisplay()
    {
        m_BestNameDisplayer.text = BestName;
        m_BestScoreDisplayer.text = BestScore.ToString();
        m_RunnerUpNameDisplayer.text = RunnerUpName;
        m_RunnerUpScoreDisplayer.text = RunnerUpScore.ToString();
    }

    public void BumpBest()
    {
        // A bump is skipped while a tween is still running, so overlapping bumps don't stack.
        if (LeanTween.isTweening(m_BestGO))
        {
            return;
        }

        // The ping-pong loop scales the object to 1.25 over 0.15 seconds and then back down.
        LeanTween.scale(m_BestGO, new Vector3(1.25f, 1.25f, 1), 0.15f).setLoopPingPong(1);
    }

    public void BumpRunnerUp()
    {

        if (LeanTween.isTweening(m_RunnerUpGO))
        {
            return;
        }

        LeanTween.scale(m_RunnerUpGO, new Vector3(1.25f, 1.25f, 1), 0.15f).setLoopPingPong(1);
    }
}
