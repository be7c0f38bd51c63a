using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A text on the screen that refreshes its value every frame.
/// </summary>
public abstract class Widget : MonoBehaviour
{
    protected Text m_Text;
    public string Suffix;

    void Awake()
    {
        m_Text = GetComponent<Text>();
    }

    void Update()
    {
        UpdateValues();
    }

    public abstract float GetWidgetValue();
    public abstract void UpdateValues();
}
