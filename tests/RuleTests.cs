/*
 * Checks Sniper, Registry, TimerUtil, Debuger and SoundEffects through their public calls, mostly
 * without a scene. Sniper state lives in PlayerPrefs keyed by rifle name, so the save is cleared
 * before it is read. Several tests unload the scene first so objects made by earlier tests are
 * gone, and tests run one at a time because the singletons are shared.
 */
using UnityEngine;
using Xunit;

// rifles, the registry, the timer, the debug log and sound effects, from their public calls
public class RuleTests
{
    [Fact]
    public void sniperZoomAndSwayFollowItsTypesAndItsStateIsSavedByName()
    {
        Sniper far = new Sniper(1, "Hunter", "far", 5, "very high", 100);
        // "far" with "very high" gives zoom 10 and sway amplitude 6; "close" with "unknown" below
        // gives 19 and 11, so both values follow the type strings.
        Assert.Equal(10, far.zoomParam);
        Assert.Equal(0.07f, far.shakeSpeed);
        Assert.Equal(new Vector3(6f, 6f, 0f), far.shakeAmplitude);
        Sniper other = new Sniper(2, "Scout", "close", 5, "unknown", 50);
        Assert.Equal(19, other.zoomParam);
        Assert.Equal(new Vector3(11f, 11f, 0f), other.shakeAmplitude);

        PlayerPrefs.DeleteAll();
        far.setIsBought(1);
        // A different id but the same name "Hunter" reads the flag back, while "Scout" still gets
        // the default 0.
        Assert.Equal(1, new Sniper(3, "Hunter", "middle", 5, "high", 100).getIsBought());
        Assert.Equal(0, other.getIsBought());
        far.setAmmoCount(-3);
        // Negative ammo reads as 0, whether it was set through the rifle or written straight into
        // PlayerPrefs.
        Assert.Equal(0, far.getAmmoCount());
        PlayerPrefs.SetInt("sniper_Hunter_ammoCount", -2);
        Assert.Equal(0, far.getAmmoCount());
        other.setAmmoCount(7);
        Assert.Equal(7, other.getAmmoCount());
    }

    [Fact]
    public void registryOverwritesAndGivesDefaultsForUnknownNames()
    {
        Registry.setInt("kills", 1);
        // The second write replaces the first, and names never set read as 0, 0f and "".
        Registry.setInt("kills", 2);
        Registry.setFloat("zoom", 1.5f);
        Registry.setString("rifle", "Hunter");
        Assert.Equal(2, Registry.getInt("kills"));
        Assert.Equal(1.5f, Registry.getFloat("zoom"));
        Assert.Equal("Hunter", Registry.getString("rifle"));
        Assert.Equal(0, Registry.getInt("unknown"));
        Assert.Equal(0f, Registry.getFloat("unknown"));
        Assert.Equal("", Registry.getString("unknown"));
    }

    [Fact]
    public void timerStartsOnceFinishesInGameTimeAndStartsAgain()
    {
        Engine.UnloadScene();
        TimerUtil.release();
        TimerUtil timer = new TimerUtil();
        Assert.True(timer.startTimer(1f));
        // A start while running is refused and keeps the 1-second duration, so 0.5 + 0.6 = 1.1
        // seconds finishes it.
        Assert.False(timer.startTimer(5f));
        Engine.RunFrame(0.5f);
        Assert.False(timer.isTimeFinished());
        Engine.RunFrame(0.6f);
        Assert.True(timer.isTimeFinished());
        // A finish is reported only once; after that the timer can be started again.
        Assert.False(timer.isTimeFinished());
        Assert.True(timer.startTimer(1f));

        Time.timeScale = 0f;
        // With timeScale at 0, these 2 seconds do not count toward the timer.
        Engine.RunFrame(2f);
        Assert.False(timer.isTimeFinished());
        TimerUtil.release();
        Engine.RunFrame(1f);
        // After release, the next frame finishes the timer even though timeScale is still 0.
        Assert.True(timer.isTimeFinished());

        // Minutes and whole seconds, with fractions dropped: 65.9 gives 1:05, 59.99 gives 0:59,
        // and negatives give 0:00.
        Assert.Equal("1:05", TimerUtil.timeToString(65.9f));
        Assert.Equal("0:59", TimerUtil.timeToString(59.99f));
        Assert.Equal("0:00", TimerUtil.timeToString(-3f));
    }

    [Fact]
    public void debugLogAppendsLinesAndIsDrawnInGuiMode()
    {
        Engine.UnloadScene();
        Debuger debuger = new GameObject("Debug").AddComponent<Debuger>();
        Debuger.Log("first");
        Debuger.Log("second");
        // Logged lines are kept but drawn only once guiMode is on, in order and each ending in a
        // newline.
        Assert.Equal("", Play.capture(() => Engine.RunFrame(0.1f)));
        debuger.guiMode = true;
        Assert.EndsWith("\nfirst\nsecond\n", Play.capture(() => Engine.RunFrame(0.1f)));
    }

    [Fact]
    public void soundEffectsPlayOnTheSceneSourceAndASecondOneTakesOver()
    {
        Engine.UnloadScene();
        GameObject first = new GameObject("Sound");
        first.AddComponent<AudioSource>();
        first.AddComponent<SoundEffects>();
        GameObject second = new GameObject("Sound 2");
        second.AddComponent<AudioSource>();
        SoundEffects taker = null;
        Assert.Contains("Error: Multiple instances of SoundEffects!", Play.capture(() => taker = second.AddComponent<SoundEffects>()));
        // The second component prints the error yet becomes the instance, and playSound prints the
        // clip's name.
        Assert.Same(taker, SoundEffects.instance);
        Assert.Contains("Sound: shout", Play.capture(() => SoundEffects.playSound(new AudioClip { name = "shout" })));
    }
}
