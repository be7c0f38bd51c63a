/*
 * Drives one pack button: on Start it asks UserProgression whether PackId is unlocked, then
 * enables the button and hides the lock image, or the reverse. When pressed while unlocked, it
 * makes this pack current in LevelManager and fills the LevelSelector with the pack's levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelPackSelectButton : MonoBehaviour {

	public int PackId;

	bool IsUnlocked = true;

    private UnityEngine.UI.Image m_LockImage;
    private Text m_ButtonText;
    private Button m_Button;

	// Use this for initialization
	void Awake () 
	{
        // Expects children named id and Lock; if either is missing, Find returns null and Awake
        // throws.
        m_ButtonText = transform.Find("id").GetComponent<Text>();
        m_LockImage = transform.Find("Lock").GetComponent<UnityEngine.UI.Image>();
		m_Button = GetComponent<Button>();
	}	

    void Start()
    {
        UpdateButtonState();
    }

    public void UpdateButtonState()
    {
        IsUnlocked = UserProgression.IsPackUnlocked(PackId);

        if(IsUnlocked)
        {
            m_Button.interactable = true;
            m_LockImage.gameObject.SetActive(false);
        }
        else
        {
            m_Button.interactable = false;
            m_LockImage.gameObject.SetActive(true);
        }
    }

	public void Action()
	{
		if(IsUnlocked)
        {
            LevelManager.Instance.CurrentPackId = PackId;
            LevelManager.Instance.CurrentPack = Level.GetPackById(PackId);
            LevelSelector.Instance.FillSelectorWithPack(PackId, LevelManager.Instance.CurrentPack.Count);
        }
	}

	
}
