/*
 * Shows one name entry per connected player slot, hides entries for slots that are not connected,
 * and scrolls the list toward the entry at index Highlighted. UpdateList runs on the player-count
 * event, every half second and on the U key. Update then eases the scroll position toward the
 * target that UpdateList set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MP_CoopListWidget : MonoBehaviour
{
    public static MP_CoopListWidget Instance;

    public List<MP_CoopListWidgetName> m_PlayerNames = new List<MP_CoopListWidgetName>();

    public ScrollRect m_ScrollRect;

    public int Highlighted = 5;
    public float ScrollAnimDuration = 1f;
    public float scroll;
    public GameObject Model;

    private float timeChange;
    private float initScroll;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        MP_PlayerManager.Instance.OnPlayerCountChanged += UpdateList;

        initScroll = 0f;

        InvokeRepeating("UpdateList", 0.5f, 0.5f);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.U))
        {
            UpdateList();
        }

        // Mathf.Lerp clamps its fraction to 0..1, so the scroll eases from initScroll to scroll
        // over ScrollAnimDuration seconds and then holds.
        m_ScrollRect.verticalNormalizedPosition = Mathf.Lerp(initScroll, scroll, (Time.time - timeChange) / ScrollAnimDuration);
    }

    public void UpdateList()
    {
        int numActive = 0;
        int numAboveHighlight = 0;

        for (int i = 0; i < MP_PlayerManager.Instance.Player_Connected.Count; i++)
        {
            if (MP_PlayerManager.Instance.Player_Connected[i])
            {
                m_PlayerNames[i].gameObject.SetActive(true);

                m_PlayerNames[i].UpdatePlayerName(MP_PlayerManager.Instance.PLAYERS[i].transform.Find("Player Name").GetComponent<Text>().text);

                numActive++;
            }
            else
            {
                m_PlayerNames[i].gameObject.SetActive(false);

                // Hidden slots before the highlighted index are counted because they move the
                // highlighted entry up in the visible list.
                if (i < Highlighted)
                {
                    numAboveHighlight++;
                }
            }

            if (i == Highlighted)
            {
                m_PlayerNames[Highlighted].SetHighlight(true);
            }
            else
            {
                m_PlayerNames[i].SetHighlight(false);
            }
        }

        // Guarded against dividing by zero. With Highlighted 5, one hidden slot before it and 8
        // active, scroll is 1 - 4/8 = 0.5.
        if (numActive > 0)
            scroll = 1f - (float)(Highlighted - numAboveHighlight) / numActive;

        initScroll = m_ScrollRect.verticalNormalizedPosition;
        timeChange = Time.time;
    }
}
