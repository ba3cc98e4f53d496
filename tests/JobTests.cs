/*
 * Drives the example through Program.Run lines and checks the printed screen for object names,
 * ship pose, guns and score. xUnit builds a new JobTests for each test, and its constructor clears
 * the quit flag, loads the intro and runs 200 frames, which the first test shows is past the load
 * of the level. The engine's state is static, so Time.time and pending timers carry over from test
 * to test, while Start drops only the objects not kept across loads.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Types lines into the example, which builds the scenes and runs the stand-in's frame loop.
public class JobTests
{
    public JobTests()
    {
        Application.quitRequested = false;
        Program.Start();
        Program.Run("200");
    }

    [Fact]
    public void IntroLoadsTheLevelAfter3Point8Seconds()
    {
        // Reloads the intro: after 185 frames (3.7 s) there is no ship, and after 10 more (3.9 s)
        // there is.
        Program.Start();
        Assert.DoesNotContain("Player Ship", Program.Run("185"));
        Assert.Contains("Player Ship", Program.Run("10"));
    }

    [Fact]
    public void OneMusicPlayerCarriesOnAcrossSceneLoads()
    {
        MusicPlayer music = Object.FindObjectOfType<MusicPlayer>();
        Program.Run("1 crash");
        Program.Run("110");
        Assert.Same(music, Assert.Single(Object.FindObjectsOfType<MusicPlayer>()));
    }

    [Fact]
    public void ShipMovesAndTiltsWithinTheScreen()
    {
        Assert.Contains("ship (4, 4) pitch -38 yaw 2 roll -30", Program.Run("50 right up"));
        Assert.Contains("ship (15, 10) pitch -50 yaw 7.5 roll -30", Program.Run("500 right up"));
        Assert.Contains("ship (-15, -10) pitch 50 yaw -7.5 roll 30", Program.Run("1000 left down"));
    }

    [Fact]
    public void GunsFireOnlyWhileFireIsHeld()
    {
        Assert.Contains("guns on", Program.Run("1 fire"));
        Assert.Contains("guns off", Program.Run("1"));
    }

    [Fact]
    public void TwentyHitsKillAnEnemyForItsPoints()
    {
        // A frame with fire held turns the guns on first, as Run sends hits only from guns already
        // emitting.
        Program.Run("1 fire");
        Assert.Contains("Enemy 1", Program.Run("19 fire hit"));
        // A second emitting gun makes the next frame send two hits, 21 in all.
        var emission = new GameObject("Gun").AddComponent<ParticleSystem>().emission;
        emission.enabled = true;
        string screen = Program.Run("1 fire hit");
        Assert.DoesNotContain("Enemy 1", screen);
        Assert.Contains("score 12", screen);
        Assert.Equal("Effects", Object.FindObjectOfType<DestroyOnDelay>().transform.parent.gameObject.name);
    }

    [Fact]
    public void EveryHitTakesAtLeastOneHP()
    {
        Program.Set(Object.FindObjectOfType<PlayerController>(), "damage", 3f);
        Program.Run("1 fire");
        Assert.Contains("Enemy 1", Program.Run("99 fire hit"));
        Assert.DoesNotContain("Enemy 1", Program.Run("1 fire hit"));
    }

    [Fact]
    public void ExplosionIsRemovedFiveSecondsAfterItStarts()
    {
        Program.Run("1 fire");
        Program.Run("20 fire hit");
        // 245 frames is 4.9 s after the 20 hit frames, and 10 more is 5.1 s.
        Assert.Contains("Enemy Explosion", Program.Run("245"));
        Assert.DoesNotContain("Enemy Explosion", Program.Run("10"));
    }

    [Fact]
    public void CrashKillsThePlayerAndReloadsTheLevelTwoSecondsLater()
    {
        Program.Run("1 fire");
        Program.Run("20 fire hit");
        Program.Run("1 crash");
        string screen = Program.Run("20 right up fire");
        Assert.Contains("Player Explosion", screen);
        Assert.Contains("ship (0, 0) pitch 0 yaw 0 roll 0, guns off, score 12", screen);
        // About 1.9 s after the crash the explosion stays; 10 frames more pass 2 s, and the level
        // is rebuilt with score 0.
        Assert.Contains("Player Explosion", Program.Run("75"));
        screen = Program.Run("10");
        Assert.DoesNotContain("Player Explosion", screen);
        Assert.Contains("score 0", screen);
    }

    [Fact]
    public void EscapeQuitsAlsoAfterACrash()
    {
        Program.Run("1 crash");
        Program.Run("1 escape");
        Assert.True(Application.quitRequested);
    }
}
