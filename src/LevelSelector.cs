/*
 * Holds a fixed list of level buttons and reuses them for whichever pack is shown; Awake sets a
 * static Instance so other scripts can reach it.
 */
using UnityEngine;

using System.Collections.Generic;

public class LevelSelector : MonoBehaviour
{
	public static LevelSelector Instance;

	public List<LevelSelectButton> LevelSelectButtons = new List<LevelSelectButton>();

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
    
    /// <summary>
    /// Every button gets the pack id, and only the first levelCount stay active and recheck their
    /// lock state. For example, with 20 buttons and levelCount 15, the last 5 are hidden.
    /// </summary>
    public void FillSelectorWithPack(int packId, int levelCount)
    {
        LevelSelectButton levelButton;
        for(int i = 0; i < LevelSelectButtons.Count; i++)
        {
            levelButton = LevelSelectButtons[i];
            levelButton.PackId = packId;
            
            if(i < levelCount)
            {
                levelButton.gameObject.SetActive(true);
                levelButton.UpdateButtonState();
            }
            else
            {
                levelButton.gameObject.SetActive(false);
            }
        }
    }
}
