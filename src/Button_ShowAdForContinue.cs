/*
 * Polls the ad manager once per second and shows this button only while a continue ad is
 * available; pressing it asks the ad manager to play that ad.
 */
using UnityEngine;

public class Button_ShowAdForContinue : MonoBehaviour {

    GameObject m_SelfGameObject;

    public bool CheckDisplayState = true;

	// Use this for initialization
	void Start () 
    {
        m_SelfGameObject = gameObject;

        // With CheckDisplayState off or no ad manager, no polling starts and the button keeps its
        // scene state.
        if (SEC_AdManager.Instance != null && CheckDisplayState)
            InvokeRepeating("UpdateButtonState", 0, 1);
    }

    public void Action()
    {
        SEC_AdManager.Instance.ShowAdForContinue();
    }

    public void UpdateButtonState()
    {
        if (SEC_AdManager.Instance.AdAvailableContinue)
            m_SelfGameObject.SetActive(true);
        else
            m_SelfGameObject.SetActive(false);
    }
}
