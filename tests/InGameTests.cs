/*
 * Covers the in-game pieces: GameController's escape key and Quit button, the SoundEffects combo
 * clips, the Glow colour cycle, and the two popups closing their parent. Sounds are checked
 * through the text the host logs for each clip played.
 */
using UnityEngine;
using Xunit;

public class InGameTests : Scene
{
    [Fact]
    public void EscapeCallsBackOnlyWhenSetAndQuitResetsTimeAndLoadsAllSky()
    {
        var game = Make<GameController>();
        // Escape is first pressed with no Global.Back set; the frame only has to run.
        Host.Press(KeyCode.Escape);
        Host.Frame();

        int backs = 0;
        Global.Back = () => backs++;
        Host.Press(KeyCode.Escape);
        // Two frames after one press still give one call, so a press is handled once.
        Host.Frames(2);
        Assert.Equal(1, backs);

        Time.timeScale = 0;
        Click(Button(game, "Quit"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("AllSky", Application.loadedLevelName);
    }

    [Fact]
    public void EveryFifthComboWithinThreeSecondsPlaysAnotherSpecialClip()
    {
        // Ten combos in a row log two clips, one on the fifth and one on the tenth, combo1 first
        // and then combo0.
        var effects = Make<SoundEffects>(s => s.specialcombo = new[] { new AudioClip { name = "combo0" }, new AudioClip { name = "combo1" } });
        for (int i = 0; i < 10; i++) effects.ComboSound();
        Assert.Equal(new[] { "Plays combo1 at volume 1", "Plays combo0 at volume 1" }, Host.log);

        // A gap of over three seconds after four combos restarts the count, so the fifth call
        // plays nothing.
        for (int i = 0; i < 4; i++) effects.ComboSound();
        Host.Seconds(3.1f);
        effects.ComboSound();
        Assert.Equal(2, Host.log.Count);

        // A one-clip array plays that clip on both the fifth and the tenth combo; with an empty
        // array the five calls pass only if ComboSound does not throw.
        effects.specialcombo = new[] { new AudioClip { name = "one" } };
        for (int i = 0; i < 10; i++) effects.ComboSound();
        Assert.Equal(2, Host.log.FindAll(l => l == "Plays one at volume 1").Count);
        effects.specialcombo = new AudioClip[0];
        for (int i = 0; i < 5; i++) effects.ComboSound();
    }

    [Fact]
    public void GlowMovesBetweenItsColours()
    {
        var glow = Make<Glow>(g => g.gameObject.AddComponent<Renderer>());
        // Half a second in, red is at 0.5; a second in, green reaches 1.
        Host.Seconds(0.5f);
        Assert.Equal(0.5f, glow.renderer.material.color.r, 3);
        Host.Seconds(0.5f);
        Assert.Equal(1f, glow.renderer.material.color.g, 3);
    }

    [Fact]
    public void ThePopupsCloseTheirParentOnAClick()
    {
        var popup = new GameObject("Popup");
        var thanks = Make<ThanksPopup>(t => t.transform.parent = popup.transform);
        Host.Click(thanks.gameObject);
        Assert.False(popup.activeSelf);

        popup.SetActive(true);
        var noVideos = Make<NoVideosPopup>(t => t.transform.parent = popup.transform);
        Host.Click(noVideos.gameObject);
        Assert.False(popup.activeSelf);
    }
}
