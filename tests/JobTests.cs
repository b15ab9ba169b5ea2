// One test for each job of the scripts, through the example's own scene, then the branches they rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // The scripts keep their state in statics: each test starts from an empty scene and empty prefs.
    static Level Load(int stage, int level, int mode = 1, int gun = 0)
    {
        // Clear marks every old object destroyed, so references kept from an earlier test test
        // false.
        Scene.Clear();
        // Prefs are emptied before Menu writes the new choice, so no pref from an earlier test
        // survives.
        PlayerPrefs.DeleteAll();
        Level.Menu(stage, level, mode, gun);
        return Level.Build();
    }

    static void Frames(int count)
    {
        // Frames runs the scene without Level.Step, so no shots are fired and no counts are kept.
        for (int i = 0; i < count; i++) Scene.Frame(Level.FrameStep);
    }

    static ZombieBasicBehavior[] Zombies() => Object.FindObjectsOfType<ZombieBasicBehavior>();

    static StringWriter Output()
    {
        var output = new StringWriter();
        // Console output goes to the returned writer from here on and is not restored.
        Console.SetOut(output);
        return output;
    }

    /// <summary>How much nearer to the target one step forward takes the object.</summary>
    static float StepTowards(GameObject who, GameObject target)
    {
        float before = Vector3.Distance(who.transform.position, target.transform.position);
        // Moves one unit along local +z and back; the result is 1 when the object faces a target
        // more than a unit away, and less when it faces elsewhere.
        who.transform.Translate(0, 0, 1);
        float after = Vector3.Distance(who.transform.position, target.transform.position);
        who.transform.Translate(0, 0, -1);
        return before - after;
    }

    [Fact]
    public void WaveSetUp()
    {
        Level scene = Load(2, 3);
        // Set before the first frame so the test can see it reset to 100.
        Constants.PlayerHealth = 5;
        Frames(1);
        Assert.Equal(5, scene.creator.totalZombiesToCreate);
        Assert.Equal((1, 0, 100f), (Constants.zombieCreatedTillNow, Constants.ZombieKilledTillNow, Constants.PlayerHealth));
        Assert.Equal(scene.creator.playerPositionObjects[7].transform.position, scene.player.transform.position);
        Assert.Equal(scene.player.transform.position, scene.followCamera.transform.position);
        Assert.True(scene.timeSprite.activeSelf && scene.timeLabel.activeSelf);
        Assert.False(scene.levelUp.activeSelf);
        Assert.Same(GameObject.Find("AdmobMIRETRAObject"), scene.creator.Admob);
    }

    [Fact]
    public void WaveSizesByStageAndLevel_AndStage3KeepsThePlayerAndHidesTheTimer()
    {
        // Each tuple is stage, level and expected wave size; stage 3 levels use the same sizes as
        // levels 1 to 3.
        foreach (var (stage, level, size) in new[] { (1, 1, 1), (1, 2, 3), (2, 3, 5), (1, 4, 7), (2, 5, 15), (3, 1, 1), (3, 2, 3), (3, 3, 5) })
        {
            Level scene = Load(stage, level);
            Frames(1);
            Assert.Equal(size, scene.creator.totalZombiesToCreate);
        }
        Level boss = Load(3, 3);
        Frames(1);
        Assert.Equal(new Vector3(), boss.player.transform.position);
        Assert.False(boss.timeSprite.activeSelf || boss.timeLabel.activeSelf);
    }

    [Fact]
    public void SpawningOneAtATime()
    {
        Level scene = Load(1, 2);
        // One frame makes the first zombie at spot 0 of level 2; ten more frames add no second one
        // while it lives.
        Frames(1);
        Assert.True(ShowZombieCameraJS.zombieCreated);
        Assert.Equal(scene.creator.zombiesPositionArrayLevel2[0].transform.position, ShowZombieCameraJS.zombie.transform.position);
        Frames(10);
        Assert.Single(Zombies());
        // 101 is just over the 100 that another test shows is not enough to kill.
        Zombies()[0].ApplyDamage(101);
        Frames(1);
        Assert.Equal(scene.creator.zombiesPositionArrayLevel2[1].transform.position, ShowZombieCameraJS.zombie.transform.position);
    }

    [Fact]
    public void Stage3MakesAllBossesAtOnce_AndNothingIsMadeWhilePaused()
    {
        // The three stage-3 zombies of level 2 all come at the first level-1 spot in one frame.
        Level scene = Load(3, 2);
        Frames(1);
        Assert.Equal(3, Zombies().Length);
        Assert.All(Zombies(), z => Assert.Equal(scene.creator.zombiesPositionArrayLevel1[0].transform.position, z.transform.position));
        Load(1, 1);
        // A 0 time scale makes every frame's deltaTime 0.
        Time.timeScale = 0;
        Frames(5);
        Assert.Empty(Zombies());
    }

    [Fact]
    public void Stage2TimerEndsTheGame()
    {
        Level scene = Load(2, 4, 1, 2);
        // 50 frames are one second, so a timer at 14 seconds started at 15.
        Frames(50);
        Assert.Equal(14, PlayerPrefs.GetFloat("timeToKillZombie"), 2);
        StringWriter output = Output();
        scene.Play(60);
        Assert.True(scene.gameOver.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("HeyZap"));
        Assert.Contains("banner was asked for", output.ToString());
        // The game ends about 15 seconds in, when the timer runs out.
        Assert.InRange(scene.frames * Level.FrameStep, 14, 16);
    }

    [Fact]
    public void Stage2TimerHoldsWhileTheCameraFollows_AndIsZeroOutsideStage2()
    {
        Load(2, 1, 2);
        // Mode 2 turns on camera following; the timer read after three frames must not move over
        // ten more.
        Frames(3);
        float left = PlayerPrefs.GetFloat("timeToKillZombie");
        Frames(10);
        Assert.Equal(1, PlayerPrefs.GetInt("CamFollow"));
        Assert.Equal(left, PlayerPrefs.GetFloat("timeToKillZombie"));
        Load(1, 1);
        // Outside stage 2 a set timer is put back to 0 within a frame.
        PlayerPrefs.SetFloat("timeToKillZombie", 5);
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetFloat("timeToKillZombie"));
    }

    [Fact]
    public void WaveEnd()
    {
        Level scene = Load(1, 2);
        // The score is expected to go from 10 to 70 over the three-zombie wave, and LevelNo from 2
        // to 3.
        PlayerPrefs.SetInt("PlayerScore", 10);
        StringWriter output = Output();
        scene.Play(120);
        Assert.True(scene.levelUp.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("banner was asked for", output.ToString());
        Assert.Equal((1, 70, 3), (PlayerPrefs.GetInt("HeyZap"), PlayerPrefs.GetInt("PlayerScore"), PlayerPrefs.GetInt("LevelNo")));
        // The kill and make counters are expected back at 0 after level-up.
        Assert.Equal((3, 0, 0), (Constants.LevelNo, Constants.zombieCreatedTillNow, Constants.ZombieKilledTillNow));
    }

    [Fact]
    public void Level5MovesToTheNextStage_AndStage3Level3KeepsItsLevel()
    {
        Load(1, 5);
        Frames(1);
        // Fifteen kills end the level-5 wave, which moves play to stage 2 level 1.
        Constants.ZombieKilledTillNow = 15;
        Frames(1);
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("StageNo"), PlayerPrefs.GetInt("LevelNo")));
        Load(3, 3);
        Frames(1);
        // Stage 3 level 3 ends its wave of 5 without changing level.
        Constants.ZombieKilledTillNow = 5;
        Frames(1);
        Assert.Equal((3, 3), (Constants.StageNo, PlayerPrefs.GetInt("LevelNo")));
    }

    [Fact]
    public void ZombieWalk()
    {
        Level scene = Load(1, 1);
        // Two frames: the zombie is made in the first and, as an object made during a frame,
        // starts in the second.
        Frames(2);
        ZombieBasicBehavior zombie = Zombies().Single();
        Assert.Same(zombie.transform, zombie.Zombie.transform.parent);
        Assert.Equal((WrapMode.Loop, WrapMode.Once), (zombie.Zombie.animation["crawl"].wrapMode, zombie.Zombie.animation["standUp"].wrapMode));
        Assert.Equal(1, StepTowards(zombie.gameObject, scene.player), 3);
        float distance = Vector3.Distance(zombie.transform.position, scene.player.transform.position);
        // 50 frames are one second; walking closes about 1 unit in it, and after the leg hit of
        // PlayGameAnimation(2) about 0.5.
        Frames(50);
        Assert.Equal(distance - 1, Vector3.Distance(zombie.transform.position, scene.player.transform.position), 1);
        zombie.PlayGameAnimation(2);
        Frames(50);
        distance = Vector3.Distance(zombie.transform.position, scene.player.transform.position);
        Frames(50);
        Assert.Equal(distance - 0.5f, Vector3.Distance(zombie.transform.position, scene.player.transform.position), 1);
        // After 30 more seconds it is expected to stand between 2.7 and 2.9 units from the player.
        Frames(1500);
        Assert.InRange(Vector3.Distance(zombie.transform.position, scene.player.transform.position), 2.7f, 2.9f);
        zombie.transform.position = scene.player.transform.position;
        // Placed on the player, it is expected to be about 3 units away again one frame later.
        Frames(1);
        Assert.InRange(Vector3.Distance(zombie.transform.position, scene.player.transform.position), 2.8f, 3.1f);
        // Far along z but in line in x and y: it has not reached its stop yet and walks on.
        zombie.zombiePositionSet = false;
        Vector3 at = scene.player.transform.position;
        zombie.transform.position = new Vector3(at.x, at.y, at.z + 10);
        Frames(50);
        Assert.InRange(Vector3.Distance(zombie.transform.position, at), 9.3f, 9.7f);
        // At y = -20 it counts as killed and its object is destroyed.
        zombie.transform.position = new Vector3(0, -20, 0);
        Frames(1);
        Assert.Equal(1, Constants.ZombieKilledTillNow);
        Assert.False(zombie.gameObject);
    }

    [Fact]
    public void HitReaction()
    {
        Load(1, 1);
        Frames(2);
        ZombieBasicBehavior zombie = Zombies().Single();
        // Only the third hit sets state 7 and leaves HP at 1, and each hit leaves one blood
        // object.
        zombie.ZombieHitted();
        zombie.ZombieHitted();
        Assert.NotEqual(7, zombie.zombieState);
        zombie.ZombieHitted();
        Assert.Equal((1, 7), (zombie.HP, zombie.zombieState));
        Assert.Equal(3, Object.FindObjectsOfType<destroyThisTimed>().Length);
    }

    [Fact]
    public void Damage()
    {
        Load(1, 3, 1, 3);
        Frames(2);
        ZombieBasicBehavior zombie = Zombies().Single();
        GameOverByZombies.zombieTouchedWithPlayer = true;
        // 60 and 60 make 120, past 100: the first hit only bleeds, the second kills and clears the
        // touched flag.
        zombie.ApplyDamage(60);
        Assert.Single(Object.FindObjectsOfType<destroyThisTimed>());
        Assert.Equal(0, Constants.ZombieKilledTillNow);
        zombie.ApplyDamage(60);
        Assert.Equal(1, Constants.ZombieKilledTillNow);
        Assert.True(zombie.Zombie.animation.IsPlaying("falltoFace"));
        Assert.False(GameOverByZombies.zombieTouchedWithPlayer);
        // The dead zombie is still there at 0.9 s and gone by 1.1 s.
        Frames(45);
        Assert.True(zombie.gameObject);
        Frames(10);
        Assert.False(zombie.gameObject);
    }

    [Fact]
    public void DamageOfExactly100LeavesItAlive_AndADeadZombieCountsOnce()
    {
        Load(1, 3);
        Frames(2);
        ZombieBasicBehavior zombie = Zombies().Single();
        // 100 exactly leaves it alive and 101 in total kills; the 50 after death adds no kill, and
        // with gun 0 no blood appears.
        zombie.ApplyDamage(100);
        Assert.False(zombie.zombieDead);
        zombie.ApplyDamage(1);
        zombie.ApplyDamage(50);
        Assert.Equal(1, Constants.ZombieKilledTillNow);
        Assert.Empty(Object.FindObjectsOfType<destroyThisTimed>());
    }

    [Fact]
    public void HitAnimations()
    {
        Load(1, 1);
        Frames(2);
        Animation clips = Zombies().Single().Zombie.animation;
        Zombies().Single().PlayGameAnimation(0);
        Assert.True(clips.IsPlaying("fallBack"));
        // Each clip runs one second, so 55 frames (1.1 s) pass one clip: fallBack, standUp, then
        // shamble.
        Frames(55);
        Assert.True(clips.IsPlaying("standUp"));
        Frames(55);
        Assert.True(clips.IsPlaying("shamble"));
        Zombies().Single().PlayGameAnimation(1);
        Assert.True(clips.IsPlaying("hit1"));
        Frames(55);
        Assert.True(clips.IsPlaying("shamble"));
    }

    [Fact]
    public void AfterALegHitReactionsAreIgnored_AndGun3KnocksDownOnce()
    {
        foreach (int gun in new[] { 0, 3 })
        {
            Load(1, 1, 1, gun);
            Frames(2);
            ZombieBasicBehavior zombie = Zombies().Single();
            // A leg hit with gun 0, or a body hit with gun 3, is expected to leave it crawling,
            // and a later head hit changes nothing.
            zombie.PlayGameAnimation(gun == 3 ? 1 : 2);
            Frames(55);
            Assert.True(zombie.Zombie.animation.IsPlaying("crawl"));
            zombie.PlayGameAnimation(0);
            Assert.True(zombie.Zombie.animation.IsPlaying("crawl"));
        }
    }

    [Fact]
    public void ZombieCamera()
    {
        Level scene = Load(1, 2, 2);
        Frames(1);
        Assert.True(scene.cameraZoom.activeSelf && Constants.cameraFollowStatus);
        Assert.Equal(1, PlayerPrefs.GetInt("CamFollow"));
        Vector3 from = scene.zombieCamera.transform.position;
        Frames(1);
        // At level 2 the camera moves 10 × 1.25 units a second, 0.25 units in one 0.02 s frame.
        Assert.Equal(10 * 1.25f * Level.FrameStep, Vector3.Distance(from, scene.zombieCamera.transform.position), 3);
        // Waits up to 500 frames (10 s) for the flight to end.
        for (int i = 0; i < 500 && PlayerPrefs.GetInt("CamFollow") == 1; i++) Frames(1);
        Assert.False(scene.cameraZoom.activeSelf || Constants.cameraFollowStatus);
        // Afterward the player is expected to face the zombie.
        Assert.Equal(1, StepTowards(scene.player, ShowZombieCameraJS.zombie), 3);
    }

    [Fact]
    public void Stage3KeepsTheZoomCameraOff()
    {
        Level scene = Load(3, 1, 2);
        Frames(1);
        // Turning the zoom on by hand in stage 3 is expected to be undone within a frame.
        scene.cameraZoom.SetActive(true);
        Constants.cameraFollowStatus = true;
        Frames(1);
        Assert.False(scene.cameraZoom.activeSelf || Constants.cameraFollowStatus);
        Assert.Equal(0, PlayerPrefs.GetInt("CamFollow"));
    }

    [Fact]
    public void SavedProgress()
    {
        Level scene = Load(1, 4);
        Frames(1);
        // Killing all seven of level 4 is expected to save level 5, which a new LoadData reads
        // back.
        Constants.ZombieKilledTillNow = 7;
        Frames(1);
        Constants.StageNo = Constants.LevelNo = 0;
        new GameObject("Loader").AddComponent<LoadDataInConstants>().LoadData();
        Assert.Equal((1, 5), (Constants.StageNo, Constants.LevelNo));
    }

    [Fact]
    public void RandomTexture()
    {
        for (int pick = 0; pick < 20; pick++)
        {
            Level scene = Load(1, 1);
            Frames(1);
            Assert.Contains(scene.prop.GetComponent<Renderer>().material.mainTexture, scene.prop.GetComponent<GetRandomTexture>().textures);
        }
    }

    [Fact]
    public void PropCreepsAndSnapsBack()
    {
        Level scene = Load(1, 1);
        Frames(1);
        // One frame moves the prop 0.0002 in x and z; moved 0.02 off, it snaps back to (3, 0, 5).
        Assert.Equal(new Vector3(3.0002f, 0, 5.0002f), scene.prop.transform.position);
        scene.prop.transform.position = new Vector3(3.02f, 0, 5.02f);
        Frames(1);
        Assert.Equal(new Vector3(3, 0, 5), scene.prop.transform.position);
    }

    [Fact]
    public void LookatTargetTurnsEveryFrame()
    {
        Level scene = Load(1, 1);
        Frames(1);
        scene.player.transform.position = new Vector3(-4, 0, 9);
        // The prop turns toward the player's new place within a frame.
        Frames(1);
        Assert.Equal(1, StepTowards(scene.prop, scene.player), 3);
    }

    [Fact]
    public void DestroyThisTimed()
    {
        Load(1, 1);
        Frames(2);
        Zombies().Single().ZombieHitted();
        GameObject blood = Object.FindObjectsOfType<destroyThisTimed>().Single().gameObject;
        // 245 frames are 4.9 s and 255 are 5.1 s, so the blood lasts about five seconds.
        Frames(245);
        Assert.True(blood);
        Frames(10);
        Assert.False(blood);
    }
}
