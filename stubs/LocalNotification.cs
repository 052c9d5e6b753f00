// Stand-in for the device's local notifications: nothing reaches a device. It keeps the pending
// notifications by id and prints each change.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    static readonly Dictionary<int, string> pending = new Dictionary<int, string>();

    // one with the same id replaces the pending one
    public static void SendNotification(int id, long delayMs, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, string soundName, string channel)
    {
        pending[id] = message;
        Debug.Log("notification #" + id + " in " + delayMs + " ms: " + title + ": " + message + " (" + pending.Count + " pending)");
    }

    public static void CancelNotification(int id)
    {
        pending.Remove(id);
        Debug.Log("notification #" + id + " cancelled (" + pending.Count + " pending)");
    }

    // clears the ones shown in the device's tray; the pending ones stay
    public static void ClearNotifications() => Debug.Log("notifications in the tray cleared (" + pending.Count + " pending)");
}
