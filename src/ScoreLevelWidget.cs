/*
 * Shows the stored score for one pack and level, reading it again from UserProgression twice a
 * second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreLevelWidget : MonoBehaviour {
    private Text m_Text;
    public int LevelId;
    public int PackId;
    
	void Awake () {
        m_Text = GetComponent<Text>();
	}
    
    void Start()
    {
        // Runs at once, then every half second.
        InvokeRepeating("UpdateScore", 0f, .5f);
    }
    
    public void UpdateScore()
    {
        m_Text.text = UserProgression.GetScoreForLevel(PackId, LevelId).ToString();
    }
    
}
