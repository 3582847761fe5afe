/*
 * Plays level 1 in game time and checks enemy patrols, aiming and shots once alerted, the player's
 * health and its flash, the spawner and the helicopter's turn; health starts at 100 and each enemy
 * hit takes 10.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    static float X(string name) { return Find(name).transform.position.x; }

    [Fact]
    public void BothKindsWalkFromWaypointToWaypoint()
    {
        // Between 0.3 s and 0.4 s both walk toward larger x; by 1.6 s they have reached a waypoint
        // and walk back, so x shrinks.
        Start(1, "pref level 1", "wait 0.3");
        float rifleman = X("Rifleman1"), runner = X("Runner2");
        Do("wait 0.1");
        Assert.True(X("Rifleman1") > rifleman && X("Runner2") > runner);
        Do("wait 1.2");
        rifleman = X("Rifleman1");
        runner = X("Runner2");
        Do("wait 0.1");
        Assert.True(X("Rifleman1") < rifleman && X("Runner2") < runner);
    }

    [Fact]
    public void AlertedRiflemanFacesAndHurtsThePlayerEveryHalfSecond()
    {
        // At 0.9 s after the alert only one shot has landed (100 to 90), so the next is due near 1
        // s; the forward check puts the player on the rifleman's facing line within 0.01.
        Start(1, "pref level 1", "wait 0.1", "send Rifleman1 Shoot_Player", "wait 0.9");
        Transform rifleman = Find("Rifleman1").transform;
        float distance = Vector3.Distance(rifleman.position, game.player.transform.position);
        Assert.True(Vector3.Distance(rifleman.position + rifleman.forward * distance, game.player.transform.position) < 0.01f);
        Assert.Equal("Shot_Rifle", rifleman.GetComponent<Animation>().clip);
        Assert.NotNull(Find("Spark"));
        Assert.Equal(90, game.currentHealth);
    }

    [Fact]
    public void AlertedRunnerRunsInFiresOnceAndDucks()
    {
        // The runner's trace: running at 1 s, one hit taken by 11 s, crouched with Down at 14 s
        // and still no second hit, then firing again with health at 80 by 19 s.
        Start(1, "pref level 1", "wait 0.1", "send Runner2 Shoot_Player", "wait 1");
        Animation runner = Find("Runner2").GetComponent<Animation>();
        Assert.Equal("Run_Rifle", runner.clip);
        Do("wait 10");
        Assert.Equal(90, game.currentHealth);
        Do("wait 3");
        Assert.Equal("Down", runner.clip);
        Assert.Equal(90, game.currentHealth);
        Do("wait 5");
        Assert.Equal(80, game.currentHealth);
        Assert.Equal("Shot_Rifle", runner.clip);
    }

    [Fact]
    public void HitsLowerHealthFlashOnceAndKillOnce()
    {
        StartLevel(1);
        game.TakeDamage(30);
        Assert.Equal(70, game.healthSlider.value);
        Engine.Frame();
        Assert.Equal(game.flashColour, game.damageImage.color);
        Engine.Frame();
        Assert.NotEqual(game.flashColour, game.damageImage.color);
        game.TakeDamage(70);
        Do("wait 1");
        game.TakeDamage(10);
        Do("wait 1.1");
        Assert.NotNull(Find("GameOver"));
        // A second game-over would open the menu again once time runs.
        game.Menues[1].SetActive(false);
        Time.timeScale = 1;
        Do("wait 3");
        Assert.Null(Find("GameOver"));
    }

    [Fact]
    public void HitsAfterTheLevelEndedChangeNothing()
    {
        StartLevel(1);
        Shoot("Rifleman1", "Runner2");
        float health = game.currentHealth;
        game.TakeDamage(50);
        Assert.Equal(health, game.currentHealth);
    }

    [Fact]
    public void SpawnerPutsOneEnemyAtASpawnPoint()
    {
        Start(1, "pref level 1");
        int frames;
        // Frames are counted until the clone appears, at most 200, and the game time that passed
        // must fall between 5 and 5.1 seconds.
        for (frames = 0; !Find("Rifleman7(Clone)") && frames < 200; frames++) Engine.Frame();
        Assert.InRange(frames * Engine.step, 5, 5.1f);
        Vector3[] spawnPoints = GameObject.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>()
            .Where(g => g.name == "SpawnPoint").Select(g => g.transform.position).ToArray();
        // Assert.Contains uses Equals, which on this Vector3 is exact, so the clone must stand
        // precisely on a spawn point.
        Assert.Contains(Find("Rifleman7(Clone)").transform.position, spawnPoints);
        Do("wait 12");
        Assert.Single(GameObject.FindObjectsOfType(typeof(GameObject)), g => g.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void HelicopterTurnsSpeedDegreesASecondAroundUp()
    {
        Start(1, "pref level 1", "wait 0.1");
        Transform helicopter = Find("Helicopter").transform;
        Vector3 before = helicopter.forward;
        Do("wait 1");
        Vector3 after = helicopter.forward;
        // Acos of the dot product of the two unit forwards gives the angle turned: 90 degrees
        // after one second, with forward keeping y at 0.
        Assert.InRange(System.Math.Acos(before.x * after.x + before.y * after.y + before.z * after.z) * 180 / System.Math.PI, 89.9, 90.1);
        Assert.Equal(0, after.y, 5);
    }
}
