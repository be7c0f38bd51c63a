/*
 * Mirrors TargetText's string into the Text on this object every frame.
 */
using UnityEngine;

public class CopyTextContent : MonoBehaviour {

    UnityEngine.UI.Text m_Text;
    public UnityEngine.UI.Text TargetText;

	// Use this for initialization
	void Awake () {
	    m_Text = GetComponent<UnityEngine.UI.Text>();
	}
	
	void Start () {
	

	}

    void Update()
    {
        // Comparing first means an unchanged string is not reassigned every frame.
        if(!m_Text.text.Equals(TargetText.text))
        {
            m_Text.text = TargetText.text;
        }
    }
}
