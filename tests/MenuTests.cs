/*
 * Walks the menu scenes: main menu buttons, the back key, level selection with locked levels, the
 * loading bar and the pause, game-over and level-complete buttons, checking scene indices, prefs
 * and time scale.
 */
using MadLevelManager;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuButtonsOpenLevelSelectAndStorePagesWithAClick()
    {
        Start(0, "send GameManager BtnAction More", "send GameManager BtnAction Rate", "send GameManager BtnAction play");
        Assert.NotNull(Find("LevelSlection"));
        Assert.Null(Find("MainMenu"));
        // The first store line comes from More and the second from Rate; each of the three buttons
        // plays one click.
        Assert.Equal(new[] { "open https://play.google.com/store/apps/details?id=com.modern.sniper.train.attack",
            "open https://play.google.com/store/apps/developer?id=ElnoRia" }, Seen("open"));
        Assert.Equal(3, Seen("sound click").Length);
    }

    [Fact]
    public void BackKeyLeavesLevelSelectThenQuits()
    {
        Start(0, "send GameManager BtnAction play", "key Escape");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("LevelSlection"));
        Assert.False(Engine.quit);
        Do("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void OnlyAnOpenLevelIsStoredAndLoaded()
    {
        // Level 2 is locked until _Level_Comp_2 is 1: the first selection stores and loads
        // nothing, the second stores 2 and opens the loading scene.
        Start(0, "send GameManager BtnAction play", "send Level2 SelectLevel 2");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Do("pref _Level_Comp_2 1", "send Level2 SelectLevel 2");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal("LoadingScene", Engine.scenes[Application.loadedLevel].name);
    }

    [Fact]
    public void LoadingBarFollowsProgressThenGameOpens()
    {
        Start(2, "wait 1");
        // Scene 2 is the loading scene; at 1 s its bar fill is 0.5, and by 2.1 s scene 1 is
        // loaded.
        Assert.Equal(0.5f, Find("LoadingBar").GetComponent<MadSprite>().fillValue);
        Do("wait 1.1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PauseMenuReplayReloadsThroughLoadingScreen()
    {
        StartLevel(2);
        Do("send GameManager BtnAction Pause", "send GameManager BtnAction Replay");
        // Replay goes back through scene 2 with time running again and the level kept at 2.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void GameOverMainGoesToMainMenu()
    {
        StartLevel(2);
        game.TakeDamage(100);
        Do("wait 2", "send GameManager BtnAction Main");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelCompleteNextLoadsTheNextLevel()
    {
        StartLevel(1);
        Shoot("Rifleman1", "Runner2");
        Do("wait 2", "send GameManager BtnAction Next");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(2, Application.loadedLevel);
    }
}
