using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	/// <summary>
	/// The two reminders score_t schedules when the game is paused, with the title tit: bun when
	/// the away reward is full (4 h), and bun2 a day later.
	/// </summary>
	public class NotificationExample : MonoBehaviour
	{
		public string tit;
		public string bun;
		public string bun2;

		public void ScheduleCustom()
		{
			NotificationManager.SendWithAppIcon(TimeSpan.FromHours(4), tit, bun, Color.white, NotificationIcon.Star);
		}

		public void ScheduleCustom2()
		{
			NotificationManager.SendWithAppIcon(TimeSpan.FromDays(1), tit, bun2, Color.white, NotificationIcon.Star);
		}

		public void CancelAll()
		{
			NotificationManager.CancelAll();
		}
	}
}
