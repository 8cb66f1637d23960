/*
 * Schedules four weekly repeating local notifications through the Android plugin at 17:00 on
 * Friday, Saturday, Sunday and Wednesday. Set first calls Init to clear existing notifications. It
 * then finds the next date for each weekday via NearestDay and pushes a date a week ahead if it is
 * under four hours away. Finally it registers the date with a 7-day repeat and a fixed id from 0
 * to 3.
 */
using UnityEngine;

public static class Notifications
{
	private static readonly int targetHour = 17;
	
	private static readonly string defaultTitle = "Hate Bugs?";
	private static readonly string defaultMessage = "Start the game and kill them all.";
	
	public static void Init()
	{
		NotificationsAndroid.Init();
		NotificationsAndroid.ClearAll(true);
	}

	public static void Log(string message)
	{
		Debug.Log(message);
	}

	public static void Set()
	{		
		Init();
		
		// A distinct id per weekday keeps each of the four schedules from replacing another.
		CreateNotificationNextWeekday(System.DayOfWeek.Friday, Notifications.targetHour, 0);	
		CreateNotificationNextWeekday(System.DayOfWeek.Saturday, Notifications.targetHour, 1);	
		CreateNotificationNextWeekday(System.DayOfWeek.Sunday, Notifications.targetHour, 2);
		CreateNotificationNextWeekday(System.DayOfWeek.Wednesday, Notifications.targetHour, 3);	
	}
	
	private static void CreateNotificationNextWeekday(System.DayOfWeek day, int hour, int id = 0)
	{
		System.DateTime nextDay = NearestDay(day, hour);
		// The difference is negative when today is the weekday and 17:00 has passed, so that case
		// also moves to next week.
		if((nextDay - System.DateTime.Now).TotalHours < 4)
		{
			nextDay = nextDay.AddDays(7);
		}
		CreateNotification(nextDay, defaultTitle, defaultMessage, id);
	}
	
	private static void CreateNotification(System.DateTime date, string title, string message, int id = 0)
	{
		// 604800000 ms is 7 × 24 × 3600 × 1000, one week between repeats.
		NotificationsAndroid.SetRepeatingNotification(id, date, 604800000L, "Hate Bugs?", title, message);
	}
	
	// Get the nearest date for a day of week - passing in hour in 24h
	private static System.DateTime NearestDay(System.DayOfWeek dayOfWeek, int hour)
	{
		System.DateTime now = System.DateTime.Now;
		// Adding 7 before the modulo keeps the result in 0–6. Example: today Wednesday (3), target
		// Friday (5): (5 − 3 + 7) % 7 = 2 days.
		int requiredDaysToWait = ((int)dayOfWeek - (int)now.DayOfWeek + 7) % 7;
		System.DateTime tempDate = now.AddDays(requiredDaysToWait);
		
		return new System.DateTime(tempDate.Year, tempDate.Month, tempDate.Day, hour, 0, 0, 0, tempDate.Kind);
	}
}
