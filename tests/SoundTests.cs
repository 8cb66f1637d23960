/*
 * Tests the options screen: volume labels, toggles that save BgVolume and effectVolume and play
 * the wind sound, and a drag slider that maps screen x to a volume and an indicator position.
 * Options wires a SoundController to fresh labels and to a BgSound whose AudioSource is the
 * background sound.
 */
using UnityEngine;
using Xunit;

public class SoundTests : Scene
{
    SoundController Options()
    {
        var wind = Make<BgSound>(b => b.bg = b.gameObject.AddComponent<AudioSource>());
        return Make<SoundController>(s =>
        {
            s.music = Text();
            s.effect = Text();
            s.name = Text();
            s.wind = wind;
            s.menuSound = new AudioClip { name = "click" };
        });
    }

    [Fact]
    public void TheLabelsShowTheSavedVolumesAndTheTogglesSaveAndPlayTheBackgroundSound()
    {
        // A saved music volume of 0 should read OFF, while the unset effect volume reads ON.
        PlayerPrefs.SetFloat("BgVolume", 0);
        var options = Options();
        Host.Frame();
        Assert.Equal("OFF", options.music.text);
        Assert.Equal("ON", options.effect.text);
        Assert.False(options.wind.bg.isPlaying);

        Click(Button(options, "Music"));
        Assert.Equal("ON", options.music.text);
        Assert.Equal(1f, PlayerPrefs.GetFloat("BgVolume"));
        Assert.True(options.wind.bg.isPlaying);

        Click(Button(options, "Effect"));
        Assert.Equal("OFF", options.effect.text);
        // The read defaults to 1, so a 0 shows the toggle wrote it.
        Assert.Equal(0f, PlayerPrefs.GetFloat("effectVolume", 1));

        Click(Button(options, "Back"));
        Assert.False(options.gameObject.activeSelf);
    }

    [Fact]
    public void DraggingTheSliderMovesTheIndicatorAndSetsTheVolumeClampedToOneAndZero()
    {
        var camera = new GameObject("Camera").AddComponent<Camera>();
        var slider = Make<SwipeVolume>(s => { s.isMusic = true; s.startX = -2; s.endX = 2; s.mainCam = camera; });

        // The slider spans local x from -2 to 2; a drag at screen x 960 is expected to give volume
        // 0.5 and put the indicator at 0, halfway between the ends.
        Host.Drag(slider.gameObject, new Vector3(960, 540, 0));
        Assert.Equal(0.5f, Sound.bgVolume);
        Assert.Equal(0f, slider.transform.localPosition.x);

        // Past either end the volume clamps: x 1900 gives 1, x 0 gives 0 with the indicator at
        // startX, -2.
        Host.Drag(slider.gameObject, new Vector3(1900, 540, 0));
        Assert.Equal(1f, Sound.bgVolume);
        Host.Drag(slider.gameObject, new Vector3(0, 540, 0));
        Assert.Equal(0f, Sound.bgVolume);
        Assert.Equal(-2f, slider.transform.localPosition.x);
    }
}
