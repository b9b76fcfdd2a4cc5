/*
 * Builds the GamePlay scene and drives it with the host's typed commands (wait, key, click, enter,
 * exit, hit), then checks what the game did. The areas covered are the briefing dialog, the chosen
 * hero, the objective arrow, level completion and the prefs it saves, the electric hazard, car
 * hits and explosions, traffic queues, siren lights, the wheel material and the camera demo. Each
 * test sets any shared GameConstants values it needs before Load, because GameTest's constructor
 * resets them for every test. The printed Output is searched for the instantiate, sound, box and
 * label lines the scene wrote.
 */
using System;
using Invector;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
    [Fact]
    public void TheBriefingShowsTheLevelShrinksAndHides()
    {
        GameConstants.activeLevel = 6;
        Load("GamePlay");
        Assert.Equal("Your Hero Is Stressed, Goto the Beach and calm Your Hero Down!", Get<UnityEngine.UI.Text>("Dialog").text);
        Animator animator = Get<Animator>("DialogBox");
        // The waits add up. The complete flag is still false at 5.44 s and true by 5.48 s, and the
        // dialog is still active at 6.64 s but gone by 6.68 s.
        Run("wait 5.44");
        Assert.False(animator.GetBool("complete"));
        Run("wait 0.04");
        Assert.True(animator.GetBool("complete"));
        Run("wait 1.16");
        Assert.True(Active("Dialog"));
        Run("wait 0.04");
        Assert.False(Active("Dialog"));

        // A new message brings the hidden dialog back with its text and clears complete again.
        Run("click Dialog showDialog Watch out");
        Assert.True(Active("Dialog"));
        Assert.Equal("Watch out", Get<UnityEngine.UI.Text>("Dialog").text);
        Assert.False(animator.GetBool("complete"));
    }

    [Fact]
    public void ThePlayerShowsTheChosenCharacterAndSkin()
    {
        GameConstants.activeCharacter = 3;
        Load("GamePlay");
        // activeCharacter 3 turns on Hero3 only, out of Hero1 to Hero4.
        Assert.Equal(new[] { false, false, true, false }, Array.ConvertAll(new[] { 1, 2, 3, 4 }, i => Active("Hero" + i)));
        LoadPlayer body = Get<LoadPlayer>("PlayerBody");
        // materials returns a copy of the array, so Assert.Same on slot 1 checks that the skin
        // object itself was placed there.
        Assert.Same(body.thirdSkin, Get<SkinnedMeshRenderer>("PlayerBody").materials[1]);
    }

    [Fact]
    public void TheArrowTurnsTowardTheNamedObjective()
    {
        // The setup runs before the scene's scripts wake, so Target is the only objective left for
        // the arrow to aim at.
        Load("GamePlay", () => { Find("Finish").SetActive(false); Find("TargetCar").SetActive(false); });
        Run("wait 0.02");
        Vector3 toTarget = Find("Target").transform.position - Find("Arrow").transform.position;
        Vector3 forward = Find("Arrow").transform.forward;
        // forward is compared with the unit vector toward the target, to within 0.001.
        Assert.True((forward - toTarget * (1 / toTarget.magnitude)).magnitude < 0.001f);

        // The electric hazard (tag Fire) never takes the arrow; the finish does once it starts.
        Load("GamePlay", () => { Find("Target").SetActive(false); Find("Finish").SetActive(false); Find("TargetCar").SetActive(false); });
        Assert.Null(Get<MyLookAt>("Arrow").target);
        Find("Finish").SetActive(true);
        // A single 0.02 s step is enough for the arrow to take up the re-enabled finish.
        Run("wait 0.02");
        Assert.Same(Find("Finish").transform, Get<MyLookAt>("Arrow").target);
    }

    /// <summary>
    /// Reloads GamePlay at the given level and sends a robot, then the player, into the Finish
    /// trigger. PlayerPrefs keep their values across calls within one test.
    /// </summary>
    static void Finish(int level)
    {
        GameConstants.activeLevel = level;
        Load("GamePlay");
        Program.Command("enter Finish Robot");
        Program.Command("enter Finish Player");
    }

    [Fact]
    public void ReachingTheFinishUnlocksTheNextLevelAndLevelTenCharacterThree()
    {
        // Level 2 saves 3 unlocked levels and leaves car2 at 0. Level 10 saves 11 and sets car2 to
        // 1. Finishing level 1 afterwards leaves 11, so the saved count does not drop.
        Finish(2);
        Assert.Equal(3, PlayerPrefs.GetInt(GameConstants.unlockedLevels));
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.car2));
        Assert.True(Active("LevelSelection"));

        Finish(10);
        Assert.Equal(11, PlayerPrefs.GetInt(GameConstants.unlockedLevels));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.car2));

        Finish(1);
        Assert.Equal(11, PlayerPrefs.GetInt(GameConstants.unlockedLevels));
    }

    [Fact]
    public void TheElectricHazardHurtsEnemies()
    {
        Load("GamePlay");
        // After one touch of Electric each enemy is at 80 with its elect flag set, and tempEnemy
        // ends up holding the Gangster.
        Run("enter Electric Robot", "enter Electric Gangster", "enter TargetCar Robot");
        Assert.Equal(80, Get<v_AIController>("Robot").currentHealth);
        Assert.Equal(80, Get<EnemyAI>("Gangster").health);
        Assert.True(Get<Animator>("Robot").GetBool("elect") && Get<Animator>("Gangster").GetBool("elect"));
        Assert.Same(Find("Gangster"), GameConstants.tempEnemy);
    }

    static void Hit(string target, string by, int times)
    {
        for (int i = 0; i < times; i++) Program.Command("hit " + target + " " + by);
    }

    /// <summary>In a level other than 7, the other cars' hits did not count before.</summary>
    void AssertExplodesOnTheSixthPlayerHit(string car, string explosion, float goneAfter)
    {
        // Five player hits print no instantiate line. The sixth prints the explosion and counts
        // one destruction. The car is still active at goneAfter − 0.1 s and gone 0.1 s later; with
        // goneAfter 5 that means active at 4.9 s and gone at 5.0 s.
        Hit(car, "Player", 5);
        Assert.DoesNotContain("instantiate", Output);
        Hit(car, "Player", 1);
        Assert.Contains(explosion, Output);
        Assert.Equal(1, GameConstants.carDestructionCount);
        Run("wait " + (goneAfter - 0.1f));
        Assert.True(Active(car));
        Run("wait 0.1");
        Assert.False(Active(car));
    }

    [Fact]
    public void TheTargetCarExplodesOnTheSixthHit()
    {
        Load("GamePlay");
        // The six hits from Car1 come first. The helper then sees no explosion after five player
        // hits, which shows that outside level 7 those earlier hits did not count.
        Hit("TargetCar", "Car1", 6);
        AssertExplodesOnTheSixthPlayerHit("TargetCar", "instantiate TargetCarExplosion(Clone) at (-30, 0, 20)", 5);
    }

    [Fact]
    public void InLevelSevenOtherVehiclesHitsCount()
    {
        GameConstants.activeLevel = 7;
        Load("GamePlay");
        // In level 7, three player hits plus three Car1 hits explode TargetCar. Six more hits
        // destroy Car2 for a count of 2, and a seventh hit on Car2 does not count again.
        Hit("TargetCar", "Player", 3);
        Hit("TargetCar", "Car1", 3);
        Assert.True(Active("TargetCarExplosion"));
        Hit("Car2", "Car1", 6);
        Assert.Equal(2, GameConstants.carDestructionCount);
        Hit("Car2", "Car1", 1);
        Assert.Equal(2, GameConstants.carDestructionCount);
    }

    [Fact]
    public void TrafficStopsForThePlayerAndQueuesBehindAStoppedCar()
    {
        Load("GamePlay");
        // The player entering Car1's trigger stops Car1 and freezes it kinematic. Car1 entering
        // Car2's trigger then stops Car2, which stays non-kinematic. Car3, touched by neither,
        // keeps moving.
        Run("enter Car1 Player", "enter Car2 Car1");
        Assert.False(Get<SWS.splineMove>("Car1").tween.IsPlaying() || Get<SWS.splineMove>("Car2").tween.IsPlaying());
        Assert.False(Get<AutoMoveAndRotate>("Car1Wheel1").enabled || Get<AutoMoveAndRotate>("Car2Wheel2").enabled);
        Assert.True(Get<Rigidbody>("Car1").isKinematic);
        Assert.False(Get<Rigidbody>("Car2").isKinematic);
        Assert.True(Get<SWS.splineMove>("Car3").tween.IsPlaying());

        // Car1 is still stopped 4.9 s after the player leaves and has resumed by 5.0 s. Car2
        // starts again within 3 s of Car1 leaving its trigger.
        Run("exit Car1 Player", "wait 4.9");
        Assert.True(Get<Traffic>("Car1").isStopped);
        Run("wait 0.1", "exit Car2 Car1");
        Assert.True(Get<SWS.splineMove>("Car1").tween.IsPlaying() && Get<AutoMoveAndRotate>("Car1Wheel1").enabled);
        Assert.False(Get<Rigidbody>("Car1").isKinematic);
        Run("wait 3");
        Assert.False(Get<Traffic>("Car2").isStopped);
        Assert.True(Get<SWS.splineMove>("Car2").tween.IsPlaying() && Get<AutoMoveAndRotate>("Car2Wheel2").enabled);
    }

    [Fact]
    public void TrafficExplodesOnTheSixthHit()
    {
        Load("GamePlay");
        Hit("Car1", "Car2", 6);
        // Traffic prints its explosion and then the sound line, and disappears 1 s after the sixth
        // hit.
        AssertExplodesOnTheSixthPlayerHit("Car1", "instantiate Explosion(Clone) at (10, 0, 10)\nsound ExplosionSound", 1);
    }

    [Fact]
    public void DestroyingThreeCarsCompletesLevelFive()
    {
        GameConstants.activeLevel = 5;
        GameConstants.carDestructionCount = 7;
        Load("GamePlay");
        // The arrow starts hidden in level 5. Two destroyed cars leave the level running, and the
        // third completes it, saving 6 unlocked levels.
        Assert.False(Active("Arrow"));
        Hit("Car1", "Player", 6);
        Hit("Car2", "Player", 6);
        Assert.True(Active("GamePlayManager"));
        Hit("Car3", "Player", 6);
        Assert.Equal(6, PlayerPrefs.GetInt(GameConstants.unlockedLevels));
        Assert.True(Active("LevelSelection"));
    }

    [Fact]
    public void TheSirenLightsCycle()
    {
        Load("GamePlay");
        // Light1 to Light4 become a string of 1 for active and 0 for inactive.
        string Lights() => string.Concat(Array.ConvertAll(new[] { 1, 2, 3, 4 }, i => Active("Light" + i) ? "1" : "0"));
        string seen = Lights();
        for (int step = 0; step < 4; step++)
        {
            Run("wait 0.1");
            seen += " " + Lights();
        }
        // Five samples taken 0.1 s apart; the pattern is back at its start after 0.4 s.
        Assert.Equal("1000 1100 0010 0011 1000", seen);
    }

    [Fact]
    public void TheArrowKeysSpinTheWheelAndItsMotionReachesTheMaterial()
    {
        Load("GamePlay");
        Material material = Get<Renderer>("Wheel").material;
        int motion = Shader.PropertyToID("_MotionAmount");
        // The motion amount grows while a key is held, reaching 0.05 after 0.1 s, and stops at
        // 0.25 in each direction. A 2 s hold of UpArrow therefore ends exactly at 0.25, and 4 s of
        // DownArrow at −0.25.
        Run("key UpArrow 0.1");
        Assert.Equal(0.05f, material.GetFloat(motion), 3);
        Run("key UpArrow 2");
        Assert.Equal(0.25f, material.GetFloat(motion));
        Run("key DownArrow 4");
        Assert.Equal(-0.25f, material.GetFloat(motion));
    }

    [Fact]
    public void TheCameraDemoShowsItsInfoWhilePaused()
    {
        Load("GamePlay");
        Run("click CameraRig ShowInformation Hello");
        // On the 1280×720 screen the box sits at 1280 − 150 = 1130 and at half the height, 360.
        // The label is inset 20 across and 10 down, and the box text is empty.
        Assert.Contains("box (x:1130, y:360, width:150, height:100) \nlabel (x:1150, y:370, width:110, height:90) Hello\n", Output);
        Run("key UpArrow");
        Assert.True(Get<SWS.splineMove>("CameraRig").tween.IsPlaying());
        // Once UpArrow starts the rig's tween, no label line follows the last Hello.
        Assert.DoesNotContain("label", Output.Substring(Output.LastIndexOf("Hello")));
    }
}
