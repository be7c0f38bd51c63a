// Stand-in for the local notifications plug-in: a notification is kept pending and printed, not shown.
using System;
using System.Collections.Generic;

public static class SA_Singleton<T> where T : new()
{
    public static readonly T Instance = new T();
}

public class UM_NotificationController
{
    public readonly List<string> Pending = new List<string>();

    public void ScheduleLocalNotification(string title, string message, int seconds)
    {
        Pending.Add(title + ": " + message + " in " + seconds + " s");
        Console.WriteLine("[Notifications] " + Pending[Pending.Count - 1]);
    }

    public void CancelAllLocalNotifications() { Pending.Clear(); }
}
