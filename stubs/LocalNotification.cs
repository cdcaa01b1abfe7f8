// Stand-in for the local-notification plugin (LocalNotification), headless: a notification is recorded in `sent` and
// printed instead of being handed to the phone.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public class Notification
	{
		public int id;
		public long delay, repeat;
		public string title, text;
	}

	public static readonly List<Notification> sent = new List<Notification>();

	/// <summary>Shows the notification after delay seconds, then every repeat seconds.</summary>
	public static void SendRepeatingNotification(int id, long delay, long repeat, string title, string text, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		sent.Add(new Notification { id = id, delay = delay, repeat = repeat, title = title, text = text });
		Engine.Log("[notification] " + title + ": " + text + " (after " + delay + " s, every " + repeat + " s)");
	}
}
