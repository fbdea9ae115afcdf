// Stand-in for the Android local-notification plug-in, a device's scheduler: pending notifications by id.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public class Action { }

    public class Notification
    {
        public long DelayMs;
        public string Title;
        public string Message;
    }

    public static readonly SortedDictionary<int, Notification> Pending = new SortedDictionary<int, Notification>();

    public static void SendNotification(int id, long delayMs, string title, string message, Color32 bgColor, bool sound,
        bool vibrate, bool lights, string bigIcon, string soundName, string channel, Action[] actions)
    {
        // Records id, delay, title and message only; no device notification is shown.
        Pending[id] = new Notification { DelayMs = delayMs, Title = title, Message = message };
    }

    public static void ClearNotifications() { Pending.Clear(); }
}
