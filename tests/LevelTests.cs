/*
 * Plays the sample's mission, business, training and find scenes, or a Level built in the test,
 * through text commands such as wait, shoot body, shoot head and ammo. It checks the lines they
 * print along with saved settings and the player model's money, gold, armory and achieved level.
 * Printed lines carry markers such as HUD:, Event:, Win menu and Death menu, and the status bar
 * appears as "[bar … | timer …]". Play.shootUntil takes a shot command and the text that ends the
 * round, such as Win menu or HUD: Wave 2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// the levels' jobs, from the example's scenes
public class LevelTests
{
    private static PlayerModel model => PlayerModel.instance;

    [Fact]
    public void missionTableAndSavedLevelCounter()
    {
        // Index i holds "Mission i+1" with id i, so index 2 is "Mission 3", which is why the scene
        // named Mission 3 attaches to index 2 below.
        Assert.Equal(Enumerable.Range(1, 19).Select(n => "Mission " + n), Enumerable.Range(0, 19).Select(i => Levels.instance.getByIndex(i).name));
        Assert.All(Enumerable.Range(0, 19), i => Assert.Equal(i, Levels.instance.getByIndex(i).id));
        // -1 and 19 lie just outside 0 to 18, and both give null rather than throwing.
        Assert.Null(Levels.instance.getByIndex(-1));
        Assert.Null(Levels.instance.getByIndex(19));
        GameObject scene = new GameObject("Mission 3");
        Levels.instance.attachGameObject(scene);
        Assert.Same(scene, Levels.instance.getByIndex(2).gameObject);

        // DeleteAll empties the saved values, so setupCurrentLevel starts with no Level key and
        // saves 1, and increaseLevel then raises it to 2.
        PlayerPrefs.DeleteAll();
        Levels.instance.setupCurrentLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Levels.instance.increaseLevel();
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Levels.instance.setLevel(7);
        Levels.instance.setupCurrentLevel();
        Assert.Equal(7, Levels.instance.getCurrentLevelID());
    }

    [Fact]
    public void levelStartChoosesTheGoalShowsTheDescriptionAndTracksTheStart()
    {
        string output = Play.start("mission", "4");
        Assert.IsType<DefendType>(GameManager.instance.gameTypeHandler);
        Assert.Contains("HUD: Don't let enemies to run away", output);
        // The event number is one below the scene number: mission 4 sends mission_started_3,
        // business 2 sends business_started_1, and training sends 0.
        Assert.Contains("Event: mission_started_3", output);
        // The defend goal hides the bar, and its timer starts at a minute and a half.
        Assert.Contains("[bar hidden | timer 1:30]", output);

        output = Play.start("business", "2");
        Assert.IsType<AttackType>(GameManager.instance.gameTypeHandler);
        Assert.Contains("HUD: Earn 50$ for each headshot in 1 minute", output);
        Assert.Contains("Event: business_started_1", output);
        // Starting a business job saves a ticketUsed key named after the level.
        Assert.True(PlayerPrefs.HasKey("ticketUsed_Business 2"));

        output = Play.start("training");
        Assert.IsType<TrainingType>(GameManager.instance.gameTypeHandler);
        Assert.Contains("Event: training_started_0", output);
        Assert.Contains("timer none", output);
    }

    [Fact]
    public void attackMissionCountsKillsAndWinsAtTheTarget()
    {
        Play.start("mission", "1");
        // Three body kills move the bar through 1/3 and 2/3, and the third wins, paying 600 and
        // setting achieved level 1 with no Rate us dialog.
        string output = Play.run("wait 8", "shoot body", "shoot body", "shoot body");
        Assert.Contains("[bar 1/3 |", output);
        Assert.Contains("[bar 2/3 |", output);
        Assert.Contains("Event: level win Mission 1", output);
        Assert.Equal(1, Play.count(output, "Win menu"));
        Assert.DoesNotContain("Rate us", output);
        Assert.Equal(1, model.getAchievedLevel());
        Assert.Equal(600, model.getMoney());
    }

    [Fact]
    public void missionWithoutKillTargetCountsHeadshotsAndPaysOnlyOnTheFurthestLevel()
    {
        // This level has id 5 while achieved is set to 8 before play, so winning leaves 8 and pays
        // none of the 900 bonus, as the last two asserts require.
        Play.start(new Level(5, "Headshots", Level.LevelType.Mission, Level.GoalType.Attack, "city") { headshotsCount = 2, moneyBonus = 900 });
        model.setAchievedLevel(8);
        string output = Play.run("wait 8", "shoot body", "shoot head") + Play.shootUntil("shoot head", "Win menu");
        Assert.Contains("[bar 0/2 |", output);
        Assert.Contains("[bar 1/2 |", output);
        // Unlike the win of mission 1 above, this win shows the Rate us dialog.
        Assert.Contains("Rate us dialog", output);
        Assert.Equal(8, model.getAchievedLevel());
        Assert.Equal(0, model.getMoney());
    }

    [Fact]
    public void businessKillJobShowsEarningsAndPaysOnceWhenTheTimerEnds()
    {
        Play.start("business", "1");
        string output = Play.run("wait 8", "shoot body", "shoot head");
        // Each kill earns 100$, so two kills show 100$ then 200$ on the bar, while nothing is paid
        // until the timer ends.
        Assert.Contains("[bar 100$ |", output);
        Assert.Contains("[bar 200$ |", output);
        Assert.Equal(0, model.getMoney());
        output = Play.run("wait 55", "wait 5");
        Assert.Equal(1, Play.count(output, "Win menu"));
        Assert.Equal(200, model.getMoney());

        // a gold job shows and pays gold
        Play.start(new Level(5, "Gold", Level.LevelType.Business, Level.GoalType.Attack, "city") { earningType = "kill", possibleEarnings = "gold", earningAmmount = 2, gameDuration = 10 });
        Assert.Contains("[bar 2 |", Play.run("wait 8", "shoot body", "wait 5"));
        Assert.Equal(2, model.getGold());
        Assert.Equal(0, model.getMoney());
    }

    [Fact]
    public void businessTargetJobsPayAtTheTargetAndHeadshotJobsShowOnlyHeadshots()
    {
        Play.start("business", "3");
        string output = Play.shootUntil("shoot head", "Win menu");
        Assert.Contains("[bar 2 |", output);
        Assert.Equal(5, model.getGold());

        Play.start("business", "4");
        Play.shootUntil("shoot body", "Win menu");
        Assert.Equal(1, model.getArmory());
        Assert.Equal(0, model.getMoney());

        Play.start("business", "2");
        output = Play.run("wait 8", "shoot body");
        // A body kill on a headshot-only job prints no earnings at all.
        Assert.DoesNotContain("$", output);
        Assert.Contains("[bar 50$ |", Play.run("shoot head"));
    }

    [Fact]
    public void wavesMissionGrowsTheQuotaEachWaveAndWinsAfterTheLast()
    {
        Play.start("mission", "2");
        // Wave 1 needs 3 kills and wave 2 needs 6, and the win follows the fifth of six shown on
        // the bar.
        string output = Play.shootUntil("shoot body", "HUD: Wave 2");
        Assert.Contains("[bar 0/3 |", output);
        output = Play.shootUntil("shoot body", "Win menu");
        Assert.Contains("[bar 0/6 |", output);
        Assert.Contains("[bar 5/6 |", output);
        Assert.Contains("Event: level win Mission 2", output);
    }

    [Fact]
    public void findMissionWinsWhenEverySpawnedEnemyIsKilled()
    {
        string output = Play.start("find") + Play.shootUntil("shoot body", "Win menu");
        Assert.Contains("HUD: Find and Kill all enemies", output);
        Assert.Contains("[bar 2/3 |", output);
        Assert.Contains("Event: level win Find", output);
    }

    [Fact]
    public void surviveMissionWinsWhenTheTimerRunsOut()
    {
        // No Win menu comes by 59 s but one comes by 61 s, so the survive timer runs out between
        // the two. The win sets achieved level 3 and pays 1000.
        string output = Play.start("mission", "3") + Play.run("wait 59");
        Assert.Contains("HUD: You need to survive", output);
        Assert.DoesNotContain("Win menu", output);
        output = Play.run("wait 2");
        Assert.Contains("Win menu", output);
        Assert.Equal(3, model.getAchievedLevel());
        Assert.Equal(1000, model.getMoney());
    }

    [Fact]
    public void runMissionIsLostWhenARunnerReachesThePositionAndWonByOutlastingTheTimer()
    {
        // Mission 4's timer starts at 1:30, so this loss within ten seconds comes from a runner,
        // not from time.
        string output = Play.start("mission", "4") + Play.run("wait 10");
        Assert.Contains("Death menu: Defence", output);

        // With a 3 s timer and no spawns, five seconds of waiting win the Run goal without a Death
        // menu.
        Play.start(new Level(3, "Run", Level.LevelType.Mission, Level.GoalType.Run, "city") { gameDuration = 3 });
        Play.find<BornScript>("Spawner").enemyLimit = 0;
        output = Play.run("wait 5");
        Assert.Contains("Win menu", output);
        Assert.DoesNotContain("Death menu", output);
    }

    [Fact]
    public void trainingHasNoWinOrLoss()
    {
        string output = Play.start("training") + Play.run("wait 8", "shoot body", "shoot head", "ammo", "wait 30");
        Assert.Contains("HUD: Training", output);
        // Contains is case-sensitive, so the lowercase "menu" catches both Win menu and Death
        // menu.
        Assert.DoesNotContain("menu", output);
    }

    [Fact]
    public void levelTimerCountsDownWarnsOnceAndEndsTheGameOnce()
    {
        Play.start(new Level(5, "Timed", Level.LevelType.Mission, Level.GoalType.Attack, "city") { killsCount = 5, gameDuration = 12 });
        // The timer starts at 12 s. After the first 2 s it reads 0:10, and the next 13 s run 3 s
        // past zero, yet the warning, the end notice and the death menu each print once.
        string output = Play.run("wait 2", "wait 13");
        Assert.Contains("| timer 0:10]", output);
        Assert.Contains("| timer 0:00]", output);
        Assert.Equal(1, Play.count(output, "HUD: 10 seconds remaining"));
        Assert.Equal(1, Play.count(output, "HUD: Time Passed..."));
        Assert.Equal(1, Play.count(output, "Death menu: Time"));

        Play.start(new Level(5, "Timed waves", Level.LevelType.Mission, Level.GoalType.Waves, "city") { wavesCount = 2, gameDuration = 2 });
        Assert.Contains("Death menu: Time", Play.run("wait 4"));
    }

    [Fact]
    public void runningOutOfAmmoFailsOnlyAttackAndWavesMissions()
    {
        // Mission 1 has an attack goal and mission 2 a waves goal, so running out of ammo fails
        // both.
        foreach (string[] scene in new[] { new[] { "mission", "1" }, new[] { "mission", "2" } })
        {
            Play.start(scene);
            string output = Play.run("ammo");
            Assert.Contains("HUD: no ammo", output);
            Assert.Contains("Death menu: Ammo", output);
        }
        // Survive and business jobs only report the empty weapon.
        foreach (string[] scene in new[] { new[] { "mission", "3" }, new[] { "business", "1" } })
        {
            Play.start(scene);
            string output = Play.run("ammo");
            Assert.Contains("HUD: no ammo", output);
            Assert.DoesNotContain("Death menu", output);
        }

        // a won mission stays won, and the menu scene has no weapon
        Play.start("mission", "1");
        Play.shootUntil("shoot body", "Win menu");
        Assert.DoesNotContain("Death menu", Play.run("ammo"));
        Play.start("menu");
        // With no weapon, the menu scene answers ammo with text containing "commands:" instead.
        Assert.Contains("commands:", Play.run("ammo"));
    }
}
