// Stand-in for the Simple Android Notifications plugin: scheduling and cancelling local
// notifications is printed and kept; no device notification is made.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		internal static readonly List<string> scheduled = new List<string>();

		public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
		{
			string line = "in " + delay.ToString("g") + " \"" + title + "\" \"" + message + "\"";
			scheduled.Add(line);
			Console.WriteLine("[notice] " + line);
		}

		public static void CancelAll()
		{
			scheduled.Clear();
			Console.WriteLine("[notice] all cancelled");
		}
	}
}
