/*
 * Checks scene 3's countdown per mode, the saving and animation of a tapped objective, and the
 * Lose label; prefs persist between two starts in one test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ObjectiveModeTests : Play
{
    [Fact]
    public void CountdownStartsFromTheModeAndLevelTime()
    {
        Start(3, "pref mode_select objective", "pref Levelup 2", "wait 1");
        Assert.Equal("01 : 29 : 000", Find("Timer").GetComponent<Text>().text);
        Start(3, "pref mode_select level", "pref animal eagle", "pref Levelupeagle 8", "wait 1");
        Assert.Equal("02 : 14 : 000", Find("Timer").GetComponent<Text>().text);
    }

    [Fact]
    public void TappedObjectiveIsSavedAndAnimated()
    {
        Start(3, "pref Levelup 1", "pref sound 1", "tap L2obj3");
        Assert.Equal(3, PlayerPrefs.GetInt("Obj"));
        Assert.Equal("L2obj3_anim", Find("obj_animation_controller").GetComponent<Animation>().clip);
        Assert.Single(Seen("sound tap"));
    }

    [Fact]
    public void TapsOnNothingOrUnderPlayDialogSaveNothing()
    {
        // A tap at screen point 5, 5 hits no objective, and a new object named play_dialog makes a
        // tap on an objective save nothing.
        Start(3, "pref Levelup 1", "tap 5 5");
        Assert.Equal(0, PlayerPrefs.GetInt("Obj"));
        new GameObject("play_dialog");
        Do("tap L2obj3");
        Assert.Equal(0, PlayerPrefs.GetInt("Obj"));
    }

    [Fact]
    public void LoseLabelShowsAndItsTapOpensLevelSelect()
    {
        Start(3, "wait 0.1");
        var label = Assert.Single(GUI.labels);
        Assert.Equal("Lose", label.text);
        Vector3 marker = Camera.main.WorldToScreenPoint(Find("LoseMarker").transform.position);
        // GUI y counts from the top, so the label sits 100 below the marker's flipped y and is
        // centred 100 wide: a marker at 400, 240 gives 350, 340, 100, 50 on the 480-high screen.
        Assert.Equal(new Rect(marker.x - 50, Screen.height - marker.y + 100, 100, 50), label.position);
        Do("tap LoseMarker");
        Assert.Equal("Level Select", Engine.scenes[Application.loadedLevel].name);
        Assert.NotNull(Find("LevelSlection"));
    }
}
