using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, from a clean engine, PlayerPrefs and game statics, and
/// plays the example's commands; what the game logs is kept in Log.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        GameConstants.soomlaInit = false;
        ShootGunBullet.ShootNow = Recoil.KickNow = BulletSpawner.SpawnNow = Hitted.ShowNow = MuzzleFlashRot.Fire = Crouch.crouching = Run.Running = false;
        (Zoom.FieldOfView, RandomShoot.Mode, AimSpeed.Speed, GameplayScript.currentKillCount) = (60, 0, 0, 0);
        Console.SetOut(log);
        Host.Start();
    }

    public void Dispose() => Console.SetOut(console);

    protected string Log => log.ToString();

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Host.Execute(c);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static bool Played(string source, string clip) => Get<AudioSource>(source).played.Any(c => c?.name == clip);

    // Loads a scene as the game does, and gives it the frames to start.
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Do("wait 0.04");
    }

    // Level 1 after its objective dialog, with the gun drawn.
    protected static void Level(string scene = "Level1")
    {
        if (Pref("CurLevel") == 0) PlayerPrefs.SetInt("CurLevel", 1);
        Load(scene);
        Do("click Objective OkButtonClicked", "wait 0.6");
    }

    protected static void Shoot(int times = 1)
    {
        for (int i = 0; i < times; i++) Do("key LeftControl", "wait 0.6");
    }
}
