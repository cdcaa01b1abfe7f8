// Stand-in for the local-notification plugin (LocalNotification), headless: a notification is printed instead of being
// handed to the phone.
using UnityEngine;

public static class LocalNotification
{
	/// <summary>Shows the notification after delay seconds, then every repeat seconds.</summary>
	public static void SendRepeatingNotification(int id, long delay, long repeat, string title, string text, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		Engine.Log("[notification] " + title + ": " + text + " (after " + delay + " s, every " + repeat + " s)");
	}
}
