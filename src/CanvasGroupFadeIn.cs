using UnityEngine;

/// <summary>
/// Fades the CanvasGroup from 0 to 1 over Duration seconds, then removes this component.
/// </summary>
public class CanvasGroupFadeIn : MonoBehaviour {

	CanvasGroup m_CanvasGroup;

	public float Duration = 2.0f;
	float m_StartingTime = 0f;
	
	float time = 0;

	// Use this for initialization
	void Start () {
		m_CanvasGroup = GetComponent<CanvasGroup>();
		
		if(m_CanvasGroup == null)
		{
			Debug.LogError("[CanvasGroupFadeIn] Can't find CanvasGroup component. Aborting fadein.");
			Destroy(this);
		}

		m_StartingTime = Time.time;
        gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		float t = ((Time.time - m_StartingTime)/Duration);
	
		m_CanvasGroup.alpha = Mathf.Lerp(0, 1, t);
		
		// Stops once the alpha reaches 1, after Duration.
		if(m_CanvasGroup.alpha >= 1f)
			Destroy(this);
	}	
}
