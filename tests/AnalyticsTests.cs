/*
 * Checks that the Loader starts analytics and that the menu reports its screen name and a Main
 * event after one frame; ReportEvent with three arguments logs 0 as the fourth field.
 */
using Xunit;

public class AnalyticsTests : Scene
{
    [Fact]
    public void StartedAtBootTheMenuSendsItsScreenAndEvent()
    {
        Make<Loader>(l => l.loading = Text());
        Assert.True(Logged("Analytics started: YOUR_TRACKING_ID"));

        Make<MenuController>(m => m.btns = new UnityEngine.GameObject[0]);
        UnityEngine.Host.Frame();
        Assert.Equal("Menu", GoogleAnalyticsManager.screen);
        Assert.True(Logged("Analytics event: Main/Main/Main/0"));

        AnalyticsManager.ReportEvent("Shop", "Buy", "AllSlots");
        Assert.True(Logged("Analytics event: Shop/Buy/AllSlots/0"));
    }
}
