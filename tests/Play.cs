using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene of the example as its start command does, with nothing saved, and plays typed
/// lines into it; what the player sees or hears is kept in output.
/// </summary>
public abstract class Play
{
    protected StringWriter output = new StringWriter(), log = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Console.SetError(log);
        PlayerPrefs.DeleteAll();
        AdCaller.banner_InGame = false;
        Time.timeScale = 1;
        Engine.quit = false;
        Scenes.Register();
    }

    protected static gamecmanager game { get { return GameObject.FindObjectOfType<gamecmanager>(); } }

    protected static void Start(int scene, params string[] lines)
    {
        Engine.Load(scene);
        Do(lines);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Commands.Do(line);
    }

    /// <summary>Scene 1 with the level chosen and its objective's "ok" pressed.</summary>
    protected static void StartLevel(int level)
    {
        Start(1, "pref level " + level, "wait 0.1", "send GameManager BtnAction ok");
    }

    protected static void Shoot(params string[] enemies)
    {
        foreach (string enemy in enemies) Do("aim " + enemy, "send MenuManager gunShoot");
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected string[] Seen(string start)
    {
        return output.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(start)).ToArray();
    }
}
