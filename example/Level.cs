// The start: it does the engine's part for one level. It saves the menu's choice, sets up in code the
// objects that the level's scene holds, runs the frames and shoots as the player would.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class Level
{
    /// <summary>
    /// Each Step advances 0.02 s of game time, so 50 frames make one second; Play's limit of 600 s
    /// is at most 30000 frames.
    /// </summary>
    public const float FrameStep = 0.02f;

    public GameObject player, levelUp, gameOver, timeSprite, timeLabel, followCamera, cameraZoom, prop;
    public ZombieCreator creator;
    public ShowZombieCameraJS zombieCamera;
    /// <summary>
    /// made and killed keep the highest Constants counts seen after any frame, so a later reset of
    /// those counters does not lower them; flights counts off-to-on changes of camera following.
    /// </summary>
    public int frames, made, killed, flights;
    int framesSinceShot;
    /// <summary>
    /// CamFollow as the previous Step saw it, kept to catch the off-to-on change.
    /// </summary>
    bool following;

    /// <summary>dotnet run --project example -- STAGE LEVEL MODE GUN</summary>
    public static void Main(string[] args)
    {
        // With no arguments the run is stage 1, level 1, mode 2, gun 0; text that is not a number
        // makes int.Parse throw.
        int Arg(int i, int otherwise) => args.Length > i ? int.Parse(args[i]) : otherwise;
        Menu(Arg(0, 1), Arg(1, 1), Arg(2, 2), Arg(3, 0));
        // Read before any frame, so the printout names the level played even after frames change
        // Constants.
        int stage = Constants.StageNo, level = Constants.LevelNo;
        Level scene = Build();
        scene.Play(600);
        Console.WriteLine($"Stage {stage} level {level}, {scene.frames * FrameStep:F0} s of game time: {scene.made} zombies made, {scene.killed} killed, {scene.flights} camera flights");
        Console.WriteLine("Panel shown: " + (scene.levelUp.activeSelf ? "level-up" : scene.gameOver.activeSelf ? "game-over" : "none"));
        Console.WriteLine($"PlayerScore {PlayerPrefs.GetInt("PlayerScore")}, saved StageNo {PlayerPrefs.GetInt("StageNo")} and LevelNo {PlayerPrefs.GetInt("LevelNo")}");
        Console.WriteLine("Prop texture: " + scene.prop.GetComponent<Renderer>().material.mainTexture.name);
    }

    /// <summary>As the game's menu does: saves the choice, then loads stage and level into Constants.</summary>
    public static void Menu(int stage, int level, int mode, int gun)
    {
        PlayerPrefs.SetInt("StageNo", stage);
        PlayerPrefs.SetInt("LevelNo", level);
        PlayerPrefs.SetInt("Mode", mode);
        Constants.selectedGun = gun;
        // Scene.Frame scales each step by timeScale, so a 0 left by an ended level would stop game
        // time in the next run.
        Time.timeScale = 1;
        new GameObject("LoadDataInConstants").AddComponent<LoadDataInConstants>().LoadData();
    }

    /// <summary>The objects that a level's scene holds, with the fields that the scripts read.</summary>
    public static Level Build()
    {
        var scene = new Level { player = new GameObject("Player") { tag = "Player" } };
        new GameObject("AdmobMIRETRAObject").AddComponent<AdmobBanner>();
        GameObject blood = Prefab("Blood");
        blood.AddComponent<destroyThisTimed>();
        GameObject[] models = { Prefab("ZombieModelA"), Prefab("ZombieModelB") };
        foreach (GameObject model in models) model.AddComponent<Animation>();
        GameObject[] zombies = { Prefab("Zombie"), Prefab("ZombieBig") };
        // A clone made by Instantiate gets its own copies of these arrays but shares the prefabs
        // in them.
        foreach (GameObject zombie in zombies)
        {
            var behavior = zombie.AddComponent<ZombieBasicBehavior>();
            behavior.createThis = models;
            behavior.blood = blood;
        }
        scene.creator = new GameObject("ZombieCreator").AddComponent<ZombieCreator>();
        scene.creator.createThis = zombies;
        // One object goes to both the creator and this Level, so Play sees what the scripts
        // change.
        scene.creator.showLevelUp = scene.levelUp = new GameObject("LevelUpPanel");
        scene.creator.GameOverPanel = scene.gameOver = new GameObject("GameOverPanel");
        scene.gameOver.SetActive(false);
        scene.creator.timeSprite = scene.timeSprite = new GameObject("TimeSprite");
        scene.creator.timeLabel = scene.timeLabel = new GameObject("TimeLabel");
        scene.creator.cameraFollow = scene.followCamera = new GameObject("FollowCamera");
        scene.creator.playerObject = scene.player;
        scene.creator.playerPositionObjects = Points("PlayerPosition", 15, k => new Vector3(0, 0, 0.1f * k));
        // Spots(2, 3) gives (10, 0, 0.4), (11, 0, 0.4) and (12, 0, 0.4), named
        // Level2ZombiePosition0 to 2.
        GameObject[] Spots(int level, int count) => Points($"Level{level}ZombiePosition", count, k => new Vector3(10 + k, 0, 0.2f * level));
        scene.creator.zombiesPositionArrayLevel1 = Spots(1, 1);
        scene.creator.zombiesPositionArrayLevel2 = Spots(2, 3);
        scene.creator.zombiesPositionArrayLevel3 = Spots(3, 5);
        scene.creator.zombiesPositionArrayLevel4 = Spots(4, 7);
        scene.creator.zombiesPositionArrayLevel5 = Spots(5, 15);
        scene.zombieCamera = new GameObject("ZombieCamera").AddComponent<ShowZombieCameraJS>();
        scene.zombieCamera.speedOfCamera = 10;
        scene.zombieCamera.levelSpeed = new[] { 1f, 1.25f, 1.5f, 1.75f, 2f };
        scene.zombieCamera.cameraZoom = scene.cameraZoom = new GameObject("CameraZoom");
        scene.prop = new GameObject("Prop");
        scene.prop.transform.position = new Vector3(3, 0, 5);
        scene.prop.AddComponent<Renderer>();
        scene.prop.AddComponent<GetRandomTexture>().textures = new[] { new Texture { name = "blank0" }, new Texture { name = "blank1" }, new Texture { name = "blank2" } };
        scene.prop.AddComponent<KicsitMozgatoBasz>();
        scene.prop.AddComponent<LookatTarget>().lookatTarget = scene.player;
        return scene;
    }

    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // Inactive, so Scene.Live skips it: no scripts run and FindObjectsOfType never finds it,
        // while its Instantiate clones start active.
        prefab.SetActive(false);
        return prefab;
    }

    static GameObject[] Points(string name, int count, Func<int, Vector3> at) =>
        Enumerable.Range(0, count).Select(k => { var point = new GameObject(name + k); point.transform.position = at(k); return point; }).ToArray();

    /// <summary>Runs frames until a panel shows or the game time runs out.</summary>
    public void Play(float seconds)
    {
        // The test comes after the frame, so the first frame runs although the level-up panel
        // starts active, giving the scripts' Start the chance to hide it.
        do Step();
        while (!levelUp.activeSelf && !gameOver.activeSelf && frames * FrameStep < seconds);
    }

    /// <summary>One frame; then, every two seconds while the camera is not following, a head shot.</summary>
    public void Step()
    {
        Scene.Frame(FrameStep);
        frames++;
        bool wasFollowing = following;
        following = PlayerPrefs.GetInt("CamFollow") == 1;
        // Off, on, on, off, on over five frames adds two flights.
        if (following && !wasFollowing) flights++;
        // FirstOrDefault gives null when no zombie qualifies, and null tests false below.
        ZombieBasicBehavior target = Object.FindObjectsOfType<ZombieBasicBehavior>().FirstOrDefault(z => !z.zombieDead && z.Zombie);
        // The increment runs every frame, being leftmost; while the camera follows or no target
        // exists the count stays at 100 or more, so the shot comes on the first frame both allow.
        if (++framesSinceShot >= 100 && !following && target)
        {
            Shoot(target);
            framesSinceShot = 0;
        }
        made = Math.Max(made, Constants.zombieCreatedTillNow);
        killed = Math.Max(killed, Constants.ZombieKilledTillNow);
    }

    /// <summary>A head shot, as the gun sends it.</summary>
    public static void Shoot(ZombieBasicBehavior zombie)
    {
        zombie.ZombieHitted();
        zombie.PlayGameAnimation(0);
        // selectedGun must be 0 to 3, or the array index throws.
        zombie.ApplyDamage(new[] { Constants.weapon0DamageHead, Constants.weapon1DamageHead, Constants.weapon2DamageHead, Constants.weapon3DamageHead }[Constants.selectedGun]);
    }
}
