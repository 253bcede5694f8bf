// Stand-in for the Android local notification plug-in: it records and prints each notification it
// is asked to schedule.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public enum NotificationExecuteMode { Inexact, Exact, ExactAndAllowWhileIdle }

	/// Each scheduled notification: id, delay in seconds, title and message.
	public static readonly List<(int id, long delay, string title, string message)> Scheduled = new List<(int, long, string, string)>();

	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		Scheduled.Add((id, delay, title, message));
		Debug.Log("Notification " + id + " in " + delay + " s: " + title + ": " + message);
	}
}
