/*
 * Shows the stored high score in this object's Text, rereading PlayerPrefs every half second so a
 * new record appears without any call from the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreWidget : MonoBehaviour {

    int HighScore;
    UnityEngine.UI.Text m_Text;

    void Awake()
    {
        m_Text = GetComponent<UnityEngine.UI.Text>();
    }

	// Use this for initialization
	void Start () 
    {
        InvokeRepeating("UpdateScore", 0.0f, 0.5f);
	}

    public void UpdateScore()
    {
        HighScore = PlayerPrefs.GetInt("Player HighScore", 0);
        m_Text.text = HighScore.ToString();      
    }
}
