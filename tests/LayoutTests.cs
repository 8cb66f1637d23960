/*
 * Checks the screen-aspect helpers: Device sorts the width-to-height ratio into a ScreenRatio
 * bucket and keeps it for the process, UICamScale sets the orthographic size for 3:2, and
 * UIFloatingElement moves itself against the screen edge, then removes itself.
 */
using UnityEngine;
using Xunit;

public class LayoutTests : Scene
{
    /// <summary>
    /// 768x1152 lands in the same bucket as a 1.5 landscape ratio, and a square screen lands in
    /// 4:3.
    /// </summary>
    [Theory]
    [InlineData(1024, 768, ScreenRatio.Ratio43)]
    [InlineData(768, 1152, ScreenRatio.Ratio32)]
    [InlineData(1280, 800, ScreenRatio.Ratio1610)]
    [InlineData(1920, 1080, ScreenRatio.Ratio169)]
    [InlineData(1000, 1000, ScreenRatio.Ratio43)]
    public void TheAspectFallsInItsBucketAndIsKeptForTheProcess(int width, int height, ScreenRatio ratio)
    {
        Screen.width = width;
        Screen.height = height;
        Assert.Equal(ratio, Device.ScreenAspect);
        // UIRange is the ratio taken as at least 1: portrait 768/1152 ≈ 0.667 becomes 1.5.
        Assert.Equal(width >= height ? Device.ScreenAspectRaw : 1 / Device.ScreenAspectRaw, Device.UIRange);

        // A later width change leaves the bucket as it was, so it is worked out once.
        Screen.width = 3000;
        Assert.Equal(ratio, Device.ScreenAspect);
    }

    [Fact]
    public void TheCameraSizeFollowsFourThreeAndThreeTwo()
    {
        Screen.width = 960;
        Screen.height = 640;
        // 960x640 is 3:2, so scale32's 4 becomes the orthographic size.
        var scale = Make<UICamScale>(u => { u.gameObject.AddComponent<Camera>(); u.scale32 = 4; });
        Assert.Equal(4f, scale.GetComponent<Camera>().orthographicSize);
    }

    [Fact]
    public void AFloatingElementKeepsItsOffsetFromItsSideOrItsProportion()
    {
        Screen.width = 1024;
        Screen.height = 768;
        var left = Make<UIFloatingElement>(f => f.transform.localPosition = new Vector3(-1.5f, 2, 0));
        var right = Make<UIFloatingElement>(f =>
        {
            f.side = UIFloatingElement.UIFloatSide.Right;
            f.type = UIFloatingElement.UIFloatType.Proportional;
            f.transform.localPosition = new Vector3(1.7777f, 2, 0);
        });

        // At 4:3 the side-anchored element shifts by 4/3 - 1.7777 ≈ -0.444, from -1.5 to about
        // -1.056, while the proportional one goes from 1.7777 to 4/3 and keeps its y.
        Assert.Equal(-1.5f + 1.7777f - 4f / 3, left.transform.localPosition.x, 4);
        Assert.Equal(4f / 3, right.transform.localPosition.x, 4);
        Assert.Equal(2f, right.transform.localPosition.y);
        Assert.Null(left.GetComponent<UIFloatingElement>());
    }
}
