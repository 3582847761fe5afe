/*
 * Registers the game's scenes in build order and builds each scene's objects with their fields
 * filled in. Engine.Load calls a builder with loading set, so AddComponent and SetActive wake
 * nothing while fields are assigned; once the builder returns, active behaviours wake in creation
 * order with every reference in place. Inactive objects and everything under them sleep until
 * activated.
 */
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene list, as Unity's build settings hold it. Each scene builds its objects and sets their
/// fields as the Inspector would; empty objects stand for the art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Clearing first lets Register run again without doubling the list; positions 0 to 4 are
        // the scene indices, so the loading screen's index 1 means Game.
        Engine.scenes.Clear();
        Engine.scenes.Add(("Main Menu", MainMenu));
        Engine.scenes.Add(("Game", Game));
        Engine.scenes.Add(("LoadingScene", Loading));
        Engine.scenes.Add(("Objective Mode", ObjectiveMode));
        Engine.scenes.Add(("Level Select", () => LevelSelectMenu(true)));
    }

    /// <summary>
    /// Position is world space and the parent only decides activity, so a child is placed
    /// absolutely; during a build SetActive only records the flag.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>At the player's place, looking ahead along z.</summary>
    static GameObject MainCamera()
    {
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static void MainMenu()
    {
        GameManager(Make("MainMenu"), LevelSelectMenu(false));
        Make("AdCaller").AddComponent<AdCaller>();
    }

    static GameObject LevelSelectMenu(bool open)
    {
        // Closed in Main Menu, so its eight buttons are neither woken nor found by name until it
        // opens; each button gets its level from SelectLevel's argument.
        GameObject menu = Make("LevelSlection", active: open);
        for (int level = 1; level <= 8; level++) Make("Level" + level, parent: menu.transform).AddComponent<LevelSelect>();
        return menu;
    }

    static gamecmanager GameManager(params GameObject[] menues)
    {
        GameObject go = Make("GameManager");
        go.AddComponent<AudioSource>();
        gamecmanager game = go.AddComponent<gamecmanager>();
        game.clickSound = game.levelclick = Clip("click");
        game.Menues = menues;
        return game;
    }

    static void Game()
    {
        // The five end-of-play menus start inactive and are handed over in this order.
        gamecmanager game = GameManager(Make("PauseMenu", active: false), Make("GameOver", active: false),
            Make("LevelComplete", active: false), Make("GameComplete", active: false), Make("AllLevelsComplete", active: false));
        game.player = Make("Player");
        game.HUD = Make("HUD");
        game.Score_text = Make("Score", parent: game.HUD.transform).AddComponent<Text>();
        game.totalkill = Make("Kills", parent: game.HUD.transform).AddComponent<Text>();
        game.timer = Make("Timer", parent: game.HUD.transform).AddComponent<Text>();
        game.healthSlider = Make("Health", parent: game.HUD.transform).AddComponent<Slider>();
        game.healthSlider.value = 100;
        game.damageImage = Make("Damage").AddComponent<Image>();
        game.damageImage.color = Color.clear;
        game.playerblood = Make("Blood", active: false);
        game.As_ActionCam = Make("ActionCamera");
        game.Audio_Source = Make("Audio Source1");
        game.Audio_Source.AddComponent<AudioSource>().clip = Clip("music1");
        Make("Audio Source2").AddComponent<AudioSource>().clip = Clip("music2");

        // Each level holds its objective panel and as many enemies as its kill target.
        int[] targets = { 2, 3, 3, 3, 3, 4, 6, 5 };
        game.levels = new GameObject[8];
        game.Level_Asset = new GameObject[8];
        game.Obj_Panel = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // Index i holds level i + 1; the objective panel and enemies are children of the
            // inactive level, so they wake only when that level is activated.
            game.levels[i] = Make("Level" + (i + 1), active: false);
            game.Level_Asset[i] = Make("LevelAsset" + (i + 1), active: false);
            game.Obj_Panel[i] = Make("Objective", parent: game.levels[i].transform);
            game.Obj_Panel[i].AddComponent<Text>();
            game.Obj_Panel[i].AddComponent<TextTyper>();
            // Level 7's target of 6 places enemies at x -25, -15, -5, 5, 15 and 25.
            for (int n = 1; n <= targets[i]; n++) Enemy(n, game.levels[i].transform, game.player.transform);
        }

        MainCamera().AddComponent<Gun>();
        MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
        menu.zoom_slider = Make("ZoomSlider", parent: game.HUD.transform).AddComponent<Slider>();
        // The listener drops the value it is given and calls sliderValue.
        menu.zoom_slider.onValueChanged = value => menu.sliderValue();
        enemyManager spawner = Make("EnemyManager").AddComponent<enemyManager>();
        spawner.spawnTime = 5;
        // The spawned rifleman walks right of the levels' enemies, out of their line of fire.
        spawner.enemy = new[] { Engine.Prefab(Enemy(7, null, game.player.transform)) };
        spawner.spawnPoints = new[] { Make("SpawnPoint", 31, 0, 36).transform, Make("SpawnPoint", 39, 0, 36).transform };
        Make("Helicopter", 0, 20, 60).AddComponent<helirotate>().speed = 90;
        Make("AdCaller").AddComponent<AdCaller>();
    }

    /// <summary>Odd numbers are riflemen (wayPoints1), even numbers runners (wayPoints2), side by side
    /// on the train 30 units ahead of the player, each walking between two waypoints 8 units apart.</summary>
    static GameObject Enemy(int n, Transform level, Transform player)
    {
        // n = 1 gives x -25 and each step adds 10; the first waypoint is the one to the right.
        float x = n * 10 - 35;
        GameObject enemy = Make((n % 2 == 1 ? "Rifleman" : "Runner") + n, x, 0, 30, level);
        enemy.tag = "Enemy";
        // The radius-1 collider is what the gun's and touches' rays can hit.
        enemy.AddComponent<Collider>().radius = 1;
        enemy.AddComponent<Animation>();
        GameObject point = Make("Waypoint", x + 4, 0, 30, level);
        GameObject[] points = { point, Make("Waypoint", x - 4, 0, 30, level) };
        if (n % 2 == 1)
        {
            wayPoints1 rifleman = enemy.AddComponent<wayPoints1>();
            rifleman.Player = player;
            rifleman.Points = points;
            rifleman.stop = 0.5f;
            rifleman.attackDamage = 5;
            // Spark is a child, so destroying the rifleman removes it too.
            rifleman.Spark = Make("Spark", parent: enemy.transform);
        }
        else
        {
            wayPoints2 runner = enemy.AddComponent<wayPoints2>();
            runner.Player = player;
            runner.Points = points;
            runner.PlayerDirection = player.gameObject;
            runner.Anims = new[] { "Shot_Rifle", "Down" };
            runner.stop = 1;
            runner.attackDamage = 10;
        }
        return enemy;
    }

    static void Loading()
    {
        MadLevelLoadingScreen screen = Make("LoadingScreen").AddComponent<MadLevelLoadingScreen>();
        // With loadingTime 2, each frame adds (1/32) / 2 = 1/64 of progress, so Game opens after
        // 64 frames at time scale 1.
        screen.level = 1;
        screen.loadingTime = 2;
        GameObject bar = Make("LoadingBar");
        bar.AddComponent<MadSprite>();
        bar.AddComponent<MadLevelLoadingBar>();
    }

    /// <summary>The objectives of every "Levelup" in rows in front of the camera: obj1 to obj5 for 0,
    /// then L2obj1 to L5obj5.</summary>
    static void ObjectiveMode()
    {
        // A frame raycasts touches only when Camera.main exists, so taps on the objectives need
        // this camera.
        MainCamera();
        GameObject label = Make("Timer");
        label.AddComponent<timer>().timerLabel = label.AddComponent<Text>();
        TouchEvent touch = Make("TouchEvent").AddComponent<TouchEvent>();
        touch.btn_sounds = touch.gameObject.AddComponent<AudioSource>();
        touch.btn_sounds.clip = Clip("tap");
        touch.obj_animation_controller = Make("obj_animation_controller");
        // ObjAnimationController plays clips through the Animation on its own object, so both sit
        // on the same object.
        touch.obj_animation_controller.AddComponent<Animation>();
        touch.obj_animation_controller.AddComponent<ObjAnimationController>();
        for (int level = 1; level <= 5; level++)
            for (int n = 1; n <= 5; n++)
                Make((level == 1 ? "" : "L" + level) + "obj" + n, (n - 3) * 3, (3 - level) * 3, 20).AddComponent<Collider>().radius = 1;
        // At x 12 it lies right of the grid.
        GameObject lose = Make("LoseMarker", 12, 3, 20);
        lose.AddComponent<Collider>().radius = 1;
        lose.AddComponent<LoseScript>();
    }
}
