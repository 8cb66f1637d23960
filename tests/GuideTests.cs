/*
 * Pages through BeastsUI with its Next and Prev buttons, waiting a second after each click for the
 * camera to slide. The first page hides Prev and the last hides Next, each page moves the camera
 * by 50 on x and z, and Back loads Mainmenu.
 */
using UnityEngine;
using Xunit;

public class GuideTests : Scene
{
    [Fact]
    public void NextAndPrevTurnThePagesSlideTheCameraAndHideAtTheEnds()
    {
        var guide = Make<BeastsUI>(b =>
        {
            b.camera = new GameObject("Camera");
            b.NextButton = new GameObject("Next");
            b.PrevButton = new GameObject("Prev");
            b.Name = Text();
            b.Hp = Text();
            b.Dmg = Text();
            b.Score = Text();
        });
        var next = Button(guide, "Next");
        Host.Frame();
        Assert.Equal("Insect Worker", guide.Name.text);
        Assert.False(guide.PrevButton.activeSelf);

        Click(next);
        Host.Seconds(1);
        Assert.Equal("Insect Solider", guide.Name.text);
        Assert.True(guide.PrevButton.activeSelf);
        // Page two puts the camera at (50, 0, 50); page three, reached again with Prev from page
        // four, puts it at (100, 0, 100).
        Assert.Equal(new Vector3(50, 0, 50), guide.camera.transform.localPosition);

        Click(next);
        Host.Seconds(1);
        Click(next);
        Host.Seconds(1);
        Assert.Equal("Queen Insect", guide.Name.text);
        Assert.False(guide.NextButton.activeSelf);

        Click(Button(guide, "Prev"));
        Host.Seconds(1);
        Assert.Equal("450", guide.Hp.text);
        Assert.True(guide.NextButton.activeSelf);
        Assert.Equal(new Vector3(100, 0, 100), guide.camera.transform.localPosition);

        Click(Button(guide, "Back"));
        Assert.Equal("Mainmenu", Application.loadedLevelName);
    }
}
