/*
 * Checks that Set schedules four weekly reminders at 17:00 and leaves none of the notifications
 * scheduled before it.
 */
using System;
using Xunit;

public class NotificationsTests : Scene
{
    [Fact]
    public void FourWeeklyNotificationsAt17OnFridaySaturdaySundayAndWednesdayReplaceTheOldOnes()
    {
        // Id 9 is scheduled first, so the exact key check below shows Set removed it.
        NotificationsAndroid.SetRepeatingNotification(9, DateTime.Now, 1, "", "", "");
        Notifications.Set();

        Assert.Equal(new[] { 0, 1, 2, 3 }, NotificationsAndroid.scheduled.Keys);
        var days = new[] { DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday, DayOfWeek.Wednesday };
        for (int id = 0; id < 4; id++)
        {
            var notification = NotificationsAndroid.scheduled[id];
            Assert.Equal(days[id], notification.date.DayOfWeek);
            Assert.Equal(17, notification.date.Hour);
            // Each date must fall between four hours and one week plus four hours from now.
            Assert.InRange((notification.date - DateTime.Now).TotalDays, 4 / 24.0, 7 + 4 / 24.0);
            // 7 * 24 * 3600 * 1000 = 604,800,000 ms, one week between repeats.
            Assert.Equal(7L * 24 * 3600 * 1000, notification.intervalMs);
        }
    }
}
