/*
 * One entry in the co-op name list: it shows a player name and eases its font size between the
 * normal and highlight sizes when the list toggles its highlight, and it hides itself at start
 * when co-op mode is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MP_CoopListWidgetName : MonoBehaviour
{
    public Text m_PlayerName;

    public int NormalFontSize = 50;
    public int HighlightFontSize = 70;

    public bool IsHighlighted = false;
    public float HighlightAnimDuration = 0.5f;

    private float timeChange;

    void Start()
    {
        if (!MP_PlayerManager.Instance.COOP_MODE)
        {
            gameObject.SetActive(false);
        }
    }

    public void UpdatePlayerName(string name)
    {
        m_PlayerName.text = name;
    }

    void Update()
    {
        if (IsHighlighted)
        {
            m_PlayerName.fontSize = (int)Mathf.Lerp(NormalFontSize, HighlightFontSize, (Time.time - timeChange) / HighlightAnimDuration);
        }
        else
        {
            m_PlayerName.fontSize = (int)Mathf.Lerp(HighlightFontSize, NormalFontSize, (Time.time - timeChange) / HighlightAnimDuration);
        }
    }

    public void SetHighlight(bool isHighlighted)
    {
        // Only an actual change restarts the timer, so the list's half-second refresh doesn't
        // restart the animation.
        if (isHighlighted != IsHighlighted)
        {
            timeChange = Time.time;
            IsHighlighted = isHighlighted;
        }
    }

}
