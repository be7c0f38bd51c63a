/*
 * Shows a level introduction panel with two titles and a body text, fading it in with a sound, and
 * hides it again with a fade out. Both display overloads set IntroductionInProgress, and
 * DismissIntroduction acts only while that flag is set, then invokes OnIntroductionDismiss.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PanelIntroduction : MonoBehaviour {

    public static PanelIntroduction Instance;

    public GameObject m_SelfGameObject;

    public Text Title1;
    public Text Title2;

    public Text Text;

    public AudioClip OnDisplaySound;
    public AudioClip OnDismissSound;

    public bool IntroductionInProgress = false;

    public Action OnIntroductionDismiss;

    CanvasGroup m_CanvasGroup;

    void Awake()
    {
        Instance = this;

        m_CanvasGroup = GetComponent<CanvasGroup>();
        if (m_CanvasGroup == null)
            Debug.LogError("[PanelIntroduction] Can't get CanvasGroup component, make sure there is one on the Panel Introduction");

        if (Title1 == null || Title2 == null ||Text == null)
            Debug.LogError("[PanelIntroduction] Public references for Title1, Title2 or Text is not set correctly.");

        // The panel stays hidden until a display call activates it.
        m_SelfGameObject.SetActive(false);
    }

    public void DisplayLevelIntroduction(string title1, string title2, string text)
    {
        SoundManager.Instance.Play(OnDisplaySound);

        m_SelfGameObject.SetActive(true);
        // Each call adds a new fade-in component, which removes itself once the panel is fully
        // opaque.
        m_SelfGameObject.AddComponent<CanvasGroupFadeIn>();
        IntroductionInProgress = true;

        Title1.text = title1;
        Title2.text = title2;
        Text.text = text;
    }

    public void DisplayLevelIntroduction(LevelIntroduction intro)
    {
        SoundManager.Instance.Play(OnDisplaySound);

        m_SelfGameObject.SetActive(true);
        m_SelfGameObject.AddComponent<CanvasGroupFadeIn>();
        IntroductionInProgress = true;

        Title1.text = intro.Title1;
        Title2.text = intro.Title2;
        Text.text = intro.Text;
    }

    public void DismissIntroduction()
    {
        if (IntroductionInProgress)
        {
            IntroductionInProgress = false;
            // The fade-out deactivates this object once it is nearly transparent, so the panel
            // does not vanish at once.
            gameObject.AddComponent<CanvasGroupFadeOut>();
            
            // The callback runs right away, before the fade-out has finished.
            if (OnIntroductionDismiss != null)
                OnIntroductionDismiss();

            SoundManager.Instance.Play(OnDismissSound);
        }
    }
}
