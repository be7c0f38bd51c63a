/*
 * Controls one level button in the level-select grid. Awake looks up the child text, the lock
 * image, the stars widget and the Button. Start writes the padded level number, then asks
 * UserProgression whether the level is open. Locked buttons show only the image and can't be
 * clicked, and Action loads the level only when the latest check found it open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectButton : MonoBehaviour
{
    public int PackId;
	public int id;

	private Image m_ButtonImage;
	private Text m_ButtonText;
	private Button m_Button;
	private StarsWidget m_stars;
    /// <summary>
    /// Starts true until UpdateButtonState runs, so Action called before then still loads the
    /// level.
    /// </summary>
    private bool IsUnlocked = true;
	
	void Awake()
	{
		m_ButtonText = transform.Find("id").GetComponent<Text>();
		m_ButtonImage = transform.Find("Image").GetComponent<Image>();
		m_stars = transform.Find("Stars Widget").GetComponent<StarsWidget>();
		m_Button = GetComponent<Button>();
	}

	void Start()
	{
		DisplayLevelId();
		UpdateButtonState();
	}
    
    public void UpdateButtonState()
    {
        IsUnlocked = UserProgression.IsLevelUnlocked(PackId, id);

        if(IsUnlocked)
        {
            m_Button.interactable = true;
		    m_ButtonImage.gameObject.SetActive(false);
            m_ButtonText.gameObject.SetActive(true);
            m_stars.gameObject.SetActive(true);

	        m_stars.LevelId = id;
            m_stars.UpdateStarObtained(PackId, id);
        }
        else
        {
            m_Button.interactable = false;
            m_ButtonImage.gameObject.SetActive(true);
            m_ButtonText.gameObject.SetActive(false);
            m_stars.gameObject.SetActive(false);
        }
    }

	public void DisplayLevelId()
	{
		// Pads to three digits: 7 gives 007, 42 gives 042, and 123 stays 123.
		if(id < 10)
		{
			m_ButtonText.text = "00" + id.ToString();
		}
		else if(id < 100)
		{
			m_ButtonText.text = "0" + id.ToString();
		}
		else
		{
			m_ButtonText.text = id.ToString();
		}
	}
    
    public void Action()
    {
        if(IsUnlocked)
        {
            LevelManager.Instance.LoadLevelById(id);
        }
    }
}
