/*
 * Drives the sample game's enemies through the Play and Engine helpers and checks spawning, each
 * behaviour, alerts and what bullet hits do. Every test first starts a scene. Most do so through
 * quietLevel, which opens mission 7 and sets the spawner's limit to zero, so only enemies placed
 * by enemyAt take part. enemyAt copies a character near the player and applies a behaviour. watch
 * advances the game frame by frame while recording each enemy's states, and living counts the
 * registered enemies still alive.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// spawning, the enemies' AI and bullet hits, in the example's level and menu scenes
public class EnemyTests
{
    /// <summary>
    /// Read afresh on every use, so after each Play.start it gives the spawner of the scene just
    /// started.
    /// </summary>
    private static BornScript spawner => Play.find<BornScript>("Spawner");

    // a level whose spawner makes no enemies
    private static void quietLevel()
    {
        Play.start("mission", "7");
        spawner.enemyLimit = 0;
    }

    /// <summary>
    /// Copies the spawner's first character and places it relative to the player, so every offset
    /// below is measured from where the player stands.
    /// </summary>
    private static EnemyScript enemyAt(Vector3 offset, EnemyScript.Behavior behavior = EnemyScript.Behavior.NORMAL)
    {
        GameObject enemy = Object.Instantiate(spawner.characters[0]);
        enemy.transform.position = PlayerScript.instance.transform.position + offset;
        EnemyScript enemyScript = enemy.GetComponent<EnemyScript>();
        enemyScript.behavior = behavior;
        enemyScript.setBehaviorScript();
        return enemyScript;
    }

    private static List<EnemyScript> living()
    {
        // e != null goes through the engine's equality, so enemies that were destroyed are dropped
        // as well as those in the die state.
        return GameManager.instance.registeredEnemies.Values.Where(e => e != null && e.getState() != "die").ToList();
    }

    // the states each enemy passes through in the given seconds
    private static Dictionary<EnemyScript, HashSet<string>> watch(float seconds, params EnemyScript[] enemies)
    {
        Dictionary<EnemyScript, HashSet<string>> states = enemies.ToDictionary(e => e, e => new HashSet<string>());
        Play.capture(() =>
        {
            // Runs seconds * 30 frames of a thirtieth of a second each: watch(6f) runs 180 frames,
            // six seconds of play, and watch(3f) with no enemies only advances the game.
            for (int frame = 0; frame < seconds * 30; frame++)
            {
                Engine.RunFrame(1f / 30f);
                foreach (EnemyScript enemy in enemies)
                {
                    states[enemy].Add(enemy.getState());
                }
            }
        });
        return states;
    }

    [Fact]
    public void spawnerKeepsTheLimitAliveFreesSlotsAndPassesItsModeAndParamsOn()
    {
        Play.start("mission", "7");
        Play.run("wait 12");
        Assert.Equal(3, living().Count);
        // These are set only after the first three enemies exist, so only enemies spawned later
        // can carry the new mode and range. The highest instance id marks the newest, since ids
        // only go up.
        spawner.agressiveMode = true;
        spawner.enemyParams.seeTargetRange = 5f;
        Play.run("shoot body", "wait 8");
        Assert.Equal(3, living().Count);
        EnemyScript newest = living().OrderBy(e => e.GetInstanceID()).Last();
        Assert.True(newest.agressiveMode);
        Assert.Equal(5f, newest.seeTargetRange);

        // With limitedProducing on, a killed enemy is not replaced, so one shot drops the count
        // from three to two.
        spawner.limitedProducing = true;
        Play.run("shoot body", "wait 8");
        Assert.Equal(2, living().Count);
    }

    [Fact]
    public void normalEnemyWalksLooksAimsFiresRunsAndIsRemovedAfterDeath()
    {
        quietLevel();
        EnemyScript enemy = enemyAt(new Vector3(0f, 0f, 15f));
        HashSet<string> states = watch(1f, enemy)[enemy];
        enemy.buddieDiedEvent();
        states.UnionWith(watch(40f, enemy)[enemy]);
        Assert.Superset(new HashSet<string> { "walk", "aim", "fire", "run", "look" }, states);
        Assert.True(enemy.getShooterScript().shotCount > 0);

        Play.capture(() => enemy.hitMessage("body"));
        Assert.Equal("die", enemy.getState());
        watch(3f);
        // enemy == null uses the engine's equality, which holds for a destroyed object even though
        // this reference still exists. Three seconds after dying must be enough for that and for
        // leaving registeredEnemies.
        Assert.True(enemy == null);
        Assert.DoesNotContain(enemy, GameManager.instance.registeredEnemies.Values);
    }

    [Fact]
    public void watcherStandsAttackerAimsAtThePlayerAndRunnerMakesForThePosition()
    {
        quietLevel();
        EnemyScript watcher = enemyAt(new Vector3(0f, 0f, 15f), EnemyScript.Behavior.WATCHER);
        EnemyScript attacker = enemyAt(new Vector3(6f, 0f, 15f), EnemyScript.Behavior.ATTACKER);
        EnemyScript runner = enemyAt(new Vector3(-6f, 0f, 15f), EnemyScript.Behavior.RUNNER);
        Vector3 watcherPlace = watcher.transform.position;
        Vector3 position = GameObject.Find("Defended Position").transform.position;
        float runnerWay = Vector3.Distance(runner.transform.position, position);

        Dictionary<EnemyScript, HashSet<string>> states = watch(6f, watcher, attacker, runner);
        Assert.Equal(new HashSet<string> { "run" }, states[runner]);
        Assert.True(Vector3.Distance(runner.transform.position, position) < runnerWay - 10f);
        states[attacker].UnionWith(watch(6f, attacker)[attacker]);
        Assert.Contains("aim", states[attacker]);
        Assert.DoesNotContain("walk", states[watcher]);
        // Vector3 has no Equals of its own here, so this compares every field exactly and any
        // drift at all fails.
        Assert.Equal(watcherPlace, watcher.transform.position);
    }

    [Fact]
    public void hitAlertsOnlyBuddiesWithinTheRadius()
    {
        quietLevel();
        EnemyScript hit = enemyAt(new Vector3(0f, 0f, 15f));
        // One buddy sits four units from the hit enemy and the other twenty, so the alert radius
        // must lie between the two.
        EnemyScript near = enemyAt(new Vector3(4f, 0f, 15f));
        EnemyScript far = enemyAt(new Vector3(20f, 0f, 15f));
        Engine.RunFrame(1f / 30f);
        Play.run("shoot head");
        Assert.Equal("die", hit.getState());
        Assert.Equal("aim", near.getState());
        Assert.Equal("walk", far.getState());
    }

    [Fact]
    public void targetBehindAWallIsNotVisible()
    {
        quietLevel();
        EnemyScript enemy = enemyAt(new Vector3(0f, 0f, 10f));
        enemy.findPlayerAsTarget();
        Assert.True(enemy.checkIfTargetVisible());
        GameObject wall = new GameObject("Wall");
        wall.transform.position = PlayerScript.instance.transform.position + new Vector3(0f, 0f, 5f);
        // Colliders are boxes in this engine, so the wall is a 6 by 8 by 0.5 box centred 5 units
        // along z from the player, halfway to the enemy at 10.
        wall.AddComponent<CapsuleCollider>().size = new Vector3(6f, 8f, 0.5f);
        Assert.False(enemy.checkIfTargetVisible());
    }

    [Fact]
    public void bodyShotDamagesAndKillsOnceAndHeadShotCountsAHeadshot()
    {
        Play.start("business", "2");
        spawner.enemyLimit = 0;
        EnemyScript first = enemyAt(new Vector3(0f, 0f, 10f));
        enemyAt(new Vector3(0f, 0f, 30f));
        string output = Play.run("shoot body");
        Assert.Equal(10f, first.GetComponent<Status>().hitPoints);
        Assert.Contains("Sound: impact", output);
        Assert.Contains("body", output);
        Play.capture(() => first.gameObject.SendMessage("hitMessage", "body"));
        Assert.Equal(1, GameManager.instance.gameTypeHandler.currentKillsCount);

        output = Play.run("shoot head");
        Assert.Contains("Sound: headshot shout", output);
        Assert.Equal(1, GameManager.instance.gameTypeHandler.currentHeadshotsCount);
        // Business 2 pays 50$ per headshot, so one headshot shows 50$ on the bar.
        Assert.Contains("[bar 50$ |", output);
    }

    [Fact]
    public void menuEnemyDiesAndVanishesWhenHitAndItsBuddyAims()
    {
        Play.start("menu");
        Play.run("wait 1", "shoot body");
        Assert.Equal(3, Play.find<Animator>("Menu Enemy 1").GetInteger("state"));
        Assert.Equal(5, Play.find<Animator>("Menu Enemy 2").GetInteger("state"));
        // the next shot passes the dying one and the buddy dies facing the player at the origin
        Play.run("shoot body");
        Assert.Equal(3, Play.find<Animator>("Menu Enemy 2").GetInteger("state"));
        // eulerAngles.y is atan2(forward.x, forward.z) in degrees, plus 360 when negative. So 196
        // to 197.5 means a forward mostly along -z, turned 16 to 17.5 degrees toward -x.
        Assert.InRange(Play.find<Transform>("Menu Enemy 2").eulerAngles.y, 196f, 197.5f);
        Play.run("wait 3");
        // Assert.Null tests the plain reference, not the engine's destroyed check, so Find must
        // return nothing: the enemy must have left the object list or be inactive.
        Assert.Null(GameObject.Find("Menu Enemy 1"));
    }
}
