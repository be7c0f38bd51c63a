/*
 * Polls the ad manager once per second and shows this button only while a free-money ad is
 * available; pressing it asks the ad manager to play that ad.
 */
using UnityEngine;

public class Button_ShowAdForFreeMoney : MonoBehaviour {

    GameObject m_SelfGameObject;

	// Use this for initialization
	void Start () 
    {
        m_SelfGameObject = gameObject;

        // Without an ad manager no polling starts, so the button stays hidden.
        if (SEC_AdManager.Instance != null)
            InvokeRepeating("UpdateButtonState", 0, 1);
        else
            m_SelfGameObject.SetActive(false);
	}

    public void Action()
    {
        SEC_AdManager.Instance.ShowAdForVirtualMoney();
    }

    public void UpdateButtonState()
    {
        if (SEC_AdManager.Instance.AdAvailableFreeMoney)
            m_SelfGameObject.SetActive(true);
        else
            m_SelfGameObject.SetActive(false);        
    }
}
