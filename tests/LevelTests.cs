/*
 * Runs scene 1 through a level's start, objective, countdown, kills, time-out, pause, overlays and
 * end menus, checking the game manager's fields and which objects can be found afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void StartShowsOnlyTheChosenLevelWithItsMusicOff()
    {
        // Choosing level 3 leaves only Level3 active, picks the second audio source but keeps it
        // off, and shows the action camera before the HUD.
        Start(1, "pref level 3", "wait 0.1");
        Assert.Equal(new[] { "Level3" }, game.levels.Where(l => l.activeSelf).Select(l => l.name));
        Assert.Equal("Audio Source2", game.Audio_Source.name);
        Assert.False(game.Audio_Source.activeSelf);
        Assert.Null(Find("Audio Source1"));
        Assert.True(game.As_ActionCam.activeSelf);
        Assert.False(game.HUD.activeSelf);
    }

    [Fact]
    public void ObjectiveIsTypedLetterByLetter()
    {
        const string objective = "Shoot 2 enimies on the moving train. Good Luck Jimmi!.";
        Start(1, "pref level 3", "wait 1");
        string typed = Find("Objective").GetComponent<Text>().text;
        Assert.InRange(typed.Length, 1, objective.Length - 1);
        // xUnit's StartsWith takes the expected start first, so this checks that the full
        // objective begins with what has been typed so far.
        Assert.StartsWith(typed, objective);
        Do("wait 8");
        Assert.Equal(objective, Find("Objective").GetComponent<Text>().text);
    }

    [Fact]
    public void OkShowsTheLevelAndRunsTheCountdown()
    {
        StartLevel(3);
        Do("wait 5");
        // Index 2 is level 3; its kill target is 3 and five seconds after ok the countdown reads
        // 01:34.
        Assert.True(game.Level_Asset[2].activeSelf);
        Assert.False(game.Obj_Panel[2].activeSelf);
        Assert.True(game.HUD.activeSelf);
        Assert.True(game.Audio_Source.activeSelf);
        Assert.Equal("0/3", game.totalkill.text);
        Assert.Equal("01:34", game.timer.text);
    }

    [Fact]
    public void ZoomSliderNarrowsTheView()
    {
        StartLevel(1);
        Do("slide ZoomSlider 1");
        Assert.Equal(30, Camera.main.fieldOfView);
        Do("slide ZoomSlider 3");
        Assert.Equal(15, Camera.main.fieldOfView);
    }

    [Fact]
    public void ShotKillsWhatItHitsAndAlertsAllEnemies()
    {
        StartLevel(1);
        Shoot("Helicopter");
        Assert.Equal(0, game.kill_count);
        // Hitting a non-enemy counts no kill yet sets Attack on wayPoints1 and wayPoints2; a kill
        // then adds 10 to the score and one to the count out of level 1's two.
        Assert.True(wayPoints1.Attack && wayPoints2.Attack);
        Shoot("Rifleman1");
        Assert.Null(Find("Rifleman1"));
        Assert.Equal("10", game.Score_text.text);
        Assert.Equal("1/2", game.totalkill.text);
    }

    [Fact]
    public void KillTargetUnlocksNextLevelThenOpensLevelComplete()
    {
        StartLevel(1);
        Shoot("Rifleman1", "Runner2");
        Assert.Equal(1, PlayerPrefs.GetInt("_Level_Comp_2"));
        // Debug.Log writes to the log stream, so exactly one logged line reading 1 is expected;
        // the menu waits two seconds and then stops time.
        Assert.Single(log.ToString().Split('\n'), line => line.Trim() == "1");
        Assert.Null(Find("LevelComplete"));
        Do("wait 2");
        Assert.NotNull(Find("LevelComplete"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LastLevelOpensAllLevelsComplete()
    {
        StartLevel(8);
        Shoot("Rifleman1", "Runner2", "Rifleman3", "Runner4", "Rifleman5");
        Do("wait 2");
        Assert.NotNull(Find("AllLevelsComplete"));
        Assert.Null(Find("LevelComplete"));
    }

    [Fact]
    public void TimeOutShowsZeroThenGameOver()
    {
        StartLevel(1);
        Do("wait 79.9");
        // Level 1's time runs out near 80 seconds; the loop waits at most ten more frames for
        // levelFail_flag, and GameOver follows two seconds later.
        for (int frames = 0; frames < 10 && !game.levelFail_flag; frames++) Engine.Frame();
        Assert.Equal("00:00", game.timer.text);
        Assert.False(game.HUD.activeSelf);
        Assert.Null(Find("GameOver"));
        Do("wait 2");
        Assert.NotNull(Find("GameOver"));
    }

    [Fact]
    public void TimeOutFailsEvenWithTheKillTargetMet()
    {
        StartLevel(1);
        // Raising kill_count directly, without a shot, does not end the level, so the time-out
        // still fails it.
        game.kill_count = game.targettoKill;
        Do("wait 82");
        Assert.NotNull(Find("GameOver"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeBringsItBack()
    {
        StartLevel(1);
        Do("send GameManager BtnAction Pause");
        Assert.NotNull(Find("PauseMenu"));
        Assert.False(game.HUD.activeSelf);
        string shown = game.timer.text;
        // With the pause menu open the timer text stays the same over two seconds, since game time
        // stands still while timeScale is 0.
        Do("wait 2");
        Assert.Equal(shown, game.timer.text);
        Do("send GameManager BtnAction Resume");
        Assert.Null(Find("PauseMenu"));
        Assert.True(game.HUD.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BloodOverlayShowsForOneSecond()
    {
        Start(1, "pref level 1", "send GameManager BloodEfctWait", "wait 0.9");
        Assert.NotNull(Find("Blood"));
        Do("wait 0.2");
        Assert.Null(Find("Blood"));
    }

    [Fact]
    public void GameCompleteMenuOpensTwoSecondsLater()
    {
        StartLevel(1);
        Do("send GameManager GameComp_Dialouge");
        Assert.False(game.HUD.activeSelf);
        Do("wait 2");
        Assert.NotNull(Find("GameComplete"));
        Assert.Equal(0, Time.timeScale);
    }
}
