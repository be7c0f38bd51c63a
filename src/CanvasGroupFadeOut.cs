/*
 * Fades the CanvasGroup on this object from opaque to transparent over Duration seconds, then
 * deactivates the object and removes itself.
 */
using UnityEngine;

public class CanvasGroupFadeOut : MonoBehaviour {

	CanvasGroup m_CanvasGroup;

	public float Duration = 2.0f;
	float m_StartingTime = 0f;
	
	float time = 0;

	// Use this for initialization
	void Start () {
		m_CanvasGroup = GetComponent<CanvasGroup>();
		
		if(m_CanvasGroup == null)
		{
			Debug.LogError("[CanvasGroupFadeOut] Can't find CanvasGroup component. Aborting fadeout.");
			Destroy(this);
		}

		m_StartingTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float t = ((Time.time - m_StartingTime)/Duration);
	
		m_CanvasGroup.alpha = Mathf.Lerp(1, 0, t);
		
		// Stops at 0.05 rather than 0: alpha is 1 - t, so with Duration 2 it reaches 0.05 at 1.9
		// s, and the object is hidden then.
		if(m_CanvasGroup.alpha <= 0.05f)
        {
  
            gameObject.SetActive(false);
			Destroy(this);
        }
	}	
}
