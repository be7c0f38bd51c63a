/*
 * Shows hours and minutes until the next reward; GetWidgetValue stores that span as a side effect
 * and returns 0. Days are ignored, and a ready reward gives negative parts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HourlyRewardRemainingTimeWidget : Widget
{
    private TimeSpan toDisplay = TimeSpan.Zero;

    public override float GetWidgetValue()
    {
        toDisplay = HourlyReward.Instance.TimeBetweenRewards - HourlyReward.Instance.GetTimeSinceLastReward();
        return 0f;
    }

    public override void UpdateValues()
    {
        GetWidgetValue();
        m_Text.text = toDisplay.Hours + "H " + toDisplay.Minutes + Suffix;
    }
}
