/*
 * Plays whole levels through the Play base. Each fact starts from a fresh engine and fresh
 * PlayerPrefs, reaches a level with Level or Load, drives it with Do commands and Shoot, and
 * checks scene objects, prefs, Time.timeScale and the captured Log. Most facts open Level1 with
 * the objective dismissed and the rifle drawn. From there the guard is in the starting aim, and
 * the other targets are reached by turning with Mouse X. Several facts set the TargetKilled pref
 * directly so that a level ends without shooting every target.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void LevelStartFreezesUntilTheObjectiveIsDismissedWithTheSelectedRifleAndLevel5Layout()
    {
        // SelectedGun and CurLevel are set before Load because the scene reads them when it
        // starts. Level5 should then show the Gun3 body and the Level1 environment raised to y
        // 106, with no Level5 terrain.
        PlayerPrefs.SetInt("SelectedGun", 3);
        PlayerPrefs.SetInt("CurLevel", 5);
        Load("Level5");
        Assert.Equal(0, Time.timeScale);
        Assert.Null(Find("PauseButton"));
        Assert.Equal(("Level 5", "0 / 2"), (Text("LevelText"), Text("KillText")));
        Assert.NotNull(Find("Gun3Body"));
        Assert.Null(Find("Gun1Body"));
        Assert.Equal(106, Find("Level1Environment").transform.position.y);
        Assert.Null(Find("Level5Terrain"));
        Do("click Objective OkButtonClicked");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("ObjectiveDialog"));
        Assert.NotNull(Find("PauseButton"));
        Assert.Equal("TakeIn", Get<Animation>("Weapons").playing);
    }

    [Fact]
    public void ZoomNarrowsTheViewAndSetsTheAimSensitivity()
    {
        Level();
        Do("axis Mouse X 30");
        Assert.Equal(30, Find("Main Camera").transform.eulerAngles.y, 2);
        // LeftShift and two seconds of waiting should narrow the main camera's field of view into
        // 20..20.5. The fake camera follows it, the look sensitivity drops to 0.5 on both axes and
        // the scope camera holds 12.
        Do("key LeftShift", "wait 2");
        Assert.True(CharacterMotor.isAim);
        Assert.InRange(Camera.main.fieldOfView, 20, 20.5f);
        Assert.Equal(Camera.main.fieldOfView, Get<Camera>("FakeCamera").fieldOfView);
        Assert.Equal(new Vector2(0.5f, 0.5f), Get<SimpleSmoothMouseLook>("Main Camera").sensitivity);
        Assert.Equal(12, Get<Camera>("ScopeCamera").fieldOfView);
    }

    [Fact]
    public void FiringSpendsAmmoHitsTheTargetAndReloads()
    {
        Level();
        Do("key LeftControl", "wait 0.14");
        // AmmoText reads loaded||reserve. The counts go from 5||10 to 4||10 here, then 3 after the
        // water shot and 0 after Shoot(3), then an automatic reload gives 5||5. One more shot and
        // R give 5||4, because only the one spent round is drawn from the reserve.
        Assert.Equal("4||10", Text("AmmoText"));
        Assert.Equal(50, Get<TargetHealt>("Guard").Healt);
        Assert.True(Played("Rifle", "Fire"));
        Assert.True(Get<Recoil>("Rifle").Pos < 0);
        Assert.True(Find("HitMarker").transform.localScale.x > 0);
        Assert.NotNull(Find("Tracer(Clone)"));
        Assert.NotNull(Find("Shell(Clone)"));
        Assert.Equal(Find("Guard").transform, Find("BloodHit(Clone)").transform.parent);
        Do("wait 0.5", "axis Mouse X 90", "key LeftControl", "wait 0.1");
        Assert.NotNull(Find("WaterHit(Clone)"));
        Do("wait 0.5");
        Shoot(3);
        Do("wait 1");
        Assert.Equal("5||5", Text("AmmoText"));
        Shoot();
        Do("key r", "wait 1.1");
        Assert.Equal("5||4", Text("AmmoText"));
    }

    [Fact]
    public void ReloadFromAShortReserveTakesWhatIsLeft()
    {
        Level();
        var options = Get<Gun>("Rifle").GunOptions;
        (options.Ammo, options.LeftAmmo) = (2, 1);
        Do("key r", "wait 1.1");
        Assert.Equal("3||0", Text("AmmoText"));
    }

    [Fact]
    public void SilencerHalvesDamage()
    {
        Level();
        // Silinced is set on the live options after the level starts. The guard is expected at 75,
        // against the 50 left by an unsilenced hit, and the clip changes to FireSilenced.
        Get<Gun>("Rifle").GunOptions.Silinced = true;
        Shoot();
        Assert.Equal(75, Get<TargetHealt>("Guard").Healt);
        Assert.True(Played("Rifle", "FireSilenced"));
    }

    [Fact]
    public void SingleFireShootsOncePerPress()
    {
        Level();
        Get<Gun>("Rifle").GunOptions.OneFire = true;
        Do("hold LeftControl", "wait 2");
        Assert.Equal("4||10", Text("AmmoText"));
        Do("release LeftControl", "key LeftControl", "wait 0.6");
        Assert.Equal("3||10", Text("AmmoText"));
    }

    [Fact]
    public void FirstKillAlertsTheGuardsWhoHitThePlayerUntilGameOver()
    {
        // Turning 30 degrees aims at the wood target. Two hits kill it, which raises the count to
        // 1 / 2 and sets the guard firing with its rifle animator enabled.
        Level();
        Do("axis Mouse X 30");
        Shoot(2);
        Assert.Equal("1 / 2", Text("KillText"));
        Assert.True(Get<Animator>("WoodTarget").GetBool("Death"));
        Assert.True(Get<Animator>("Guard").GetBool("Fire"));
        Assert.True(Get<Animator>("GaurdRifle").enabled);
        var gameplay = Get<GameplayScript>("Gameplay");
        // Three seconds of guard fire take HP from 3 to 2. The health bar is then expected at x =
        // -130/3, about -43.333, checked to three decimals.
        Do("wait 3");
        Assert.Equal(2, gameplay.HP);
        Assert.Equal(-130 / 3f, Find("HealthBar").transform.localPosition.x, 3);
        Assert.True(BleedBehavior.BloodAmount > 0 && Get<CameraShake>("Main Camera").shake > 0);
        Assert.Single(Get<AudioSource>("PlayerDeathSound").played);
        Do("wait 6.1");
        Assert.Equal(0, gameplay.HP);
        Do("wait 4");
        Assert.Contains("Interstitial shown", Log);
        Assert.NotNull(Find("LevelFailDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ACompletedLevelTakesNoMoreHits()
    {
        // Two shots at the guard and two at the wood target complete the count. HP then stays at 3
        // through 3.6 s, with no death sound.
        Level();
        Shoot(2);
        Do("axis Mouse X 30");
        Shoot(2);
        Assert.NotNull(Find("LevelCompleteBanner"));
        Do("wait 3.6");
        Assert.Equal(3, Get<GameplayScript>("Gameplay").HP);
        Assert.Empty(Get<AudioSource>("PlayerDeathSound").played);
        Assert.NotNull(Find("LevelCompleteDialog"));
    }

    [Fact]
    public void OnlyTheShotThatCompletesTheCountFiresTheLastBullet()
    {
        // With TargetKilled at 0, an ordinary hit leaves the guard at 50 and no Bullet appears.
        // With TargetKilled at 1, the next shot is the one that would make 2 of 2, so it spawns
        // the Bullet and does not hit the guard directly.
        Level();
        Shoot();
        Assert.Equal(50, Get<TargetHealt>("Guard").Healt);
        Assert.Null(Find("Bullet"));
        PlayerPrefs.SetInt("TargetKilled", 1);
        Shoot();
        Assert.Equal(50, Get<TargetHealt>("Guard").Healt);
        Assert.NotNull(Find("Bullet"));
    }

    [Fact]
    public void LastBulletFliesToTheGuardThenTheSlowMotionGuardCameraThenComplete()
    {
        // The wood target is killed first so that the single shot back at the guard completes the
        // count. That shot switches from the main camera to the bullet camera, with the bullet
        // body rolled about z.
        Level();
        Do("axis Mouse X 30");
        Shoot(2);
        Do("axis Mouse X -30");
        Shoot();
        Assert.True(Get<Camera>("BulletCamera").enabled);
        Assert.False(Get<Camera>("Main Camera").enabled);
        Assert.NotEqual(0, Find("BulletBody").transform.localEulerAngles.z);
        Do("wait 2.6");
        Assert.True(Get<Camera>("GaurdCamera").enabled);
        Assert.Equal(0.4f, Time.timeScale);
        Assert.Equal("2 / 2", Text("KillText"));
        Assert.Equal(3, Get<GameplayScript>("Gameplay").HP);
        Do("wait 8");
        Assert.True(Get<Camera>("Main Camera").enabled);
        Assert.NotNull(Find("LevelCompleteDialog"));
    }

    [Fact]
    public void OilDrumBlastKillsEveryGuardAndCompletesTheLevel()
    {
        Level();
        Do("axis Mouse X 60");
        Shoot();
        Assert.True(Get<Camera>("BulletCamera").enabled);
        Do("wait 2.5");
        Assert.True(Get<Camera>("OilDrumCamera").enabled);
        Assert.False(Get<MeshRenderer>("OilDrum").enabled);
        Assert.NotNull(Find("Explosion(Clone)"));
        Assert.True(Get<Animator>("Guard").GetBool("Death"));
        Do("wait 3.6");
        Assert.NotNull(Find("LevelCompleteDialog"));
    }

    [Fact]
    public void TrainCouplingBlastDetachesTheWagonWhichStopsAndCompletesTheLevel()
    {
        Level();
        // After the coupling blows, the wagon's z is sampled 1.2 s later and must not change over
        // the next 4 s.
        Do("axis Mouse X -60");
        Shoot();
        Assert.True(Get<Camera>("BulletCamera").enabled);
        Do("wait 3");
        Assert.True(Get<Camera>("LastDabaCamera").enabled);
        Assert.False(Get<MeshRenderer>("Coupling").enabled);
        Assert.NotNull(Find("Explosion(Clone)"));
        Do("wait 1.2");
        var z = Find("Wagon").transform.position.z;
        Do("wait 4");
        Assert.Equal(z, Find("Wagon").transform.position.z);
        Assert.NotNull(Find("LevelCompleteDialog"));
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelShowsTheRewardAndGoesOn()
    {
        Level();
        // TargetKilled at 2 marks both kills as done. 3.6 s later the dialog shows reward 1000 for
        // level 1, totalLevels is set to 2 and the game is frozen.
        PlayerPrefs.SetInt("TargetKilled", 2);
        Do("wait 3.6");
        Assert.NotNull(Find("LevelCompleteDialog"));
        Assert.Equal(("1000", 2, 0f), (Text("RewardText"), Pref("totalLevels"), Time.timeScale));
        Do("click LevelCompleteDialog NextButtonClicked");
        Assert.Equal(("Level2", 2), (Application.loadedLevelName, Pref("CurLevel")));
        Level("Level2");
        PlayerPrefs.SetInt("TargetKilled", 2);
        Do("wait 3.6", "click LevelCompleteDialog HomeButtonClicked");
        Assert.Contains("Advertisement.Show", Log);
        Assert.Equal(("MainMenu", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void OnlyBeatingTheHighestLevelUnlocksAndTheLastLevelHasItsReward()
    {
        // With totalLevels at 3, level 2 is below the highest unlocked level and level 15 is the
        // last, so neither raises it. The Level1 scene is loaded each time, but the reward follows
        // CurLevel from a 0-based RewardsCash: level 2 reads index 1 and level 15 reads index 14.
        PlayerPrefs.SetInt("totalLevels", 3);
        foreach (var level in new[] { 2, 15 })
        {
            PlayerPrefs.SetInt("CurLevel", level);
            Level();
            PlayerPrefs.SetInt("TargetKilled", 2);
            Do("wait 3.6");
            Assert.Equal(3, Pref("totalLevels"));
            Assert.Equal(LevelSelectionScript.RewardsCash[level - 1].ToString(), Text("RewardText"));
        }
    }

    [Fact]
    public void WinningTheLastLevelUnlocksNothingMoreAndNextGoesOnFromLevel1()
    {
        // The Level5 scene is loaded, but the outcome follows CurLevel 15. Next wraps CurLevel to
        // 1 and the Level1 scene, and totalLevels stays at 15.
        PlayerPrefs.SetInt("totalLevels", 15);
        PlayerPrefs.SetInt("CurLevel", 15);
        Level("Level5");
        PlayerPrefs.SetInt("TargetKilled", 2);
        Do("wait 3.6", "click LevelCompleteDialog NextButtonClicked");
        Assert.Equal((15, 1, "Level1"), (Pref("totalLevels"), Pref("CurLevel"), Application.loadedLevelName));
        Load("LevelSelection");
        Assert.Equal("15 / 15", Text("LevelNumberText"));
    }

    [Fact]
    public void LevelFailRestartsOrGoesHome()
    {
        Level();
        // ShowGameOver is sent directly, so the level fails without the player being shot. Restart
        // brings back the objective dialog, which must be dismissed before the second fail.
        Find("Gameplay").SendMessage("ShowGameOver");
        Do("wait 3.6", "click LevelFailDialog RestartButtonClicked");
        Assert.Null(Find("LevelFailDialog"));
        Assert.NotNull(Find("ObjectiveDialog"));
        Do("click Objective OkButtonClicked");
        Find("Gameplay").SendMessage("ShowGameOver");
        Do("wait 3.6", "click LevelFailDialog HomeButtonClicked");
        Assert.Contains("Advertisement.Show", Log);
        Assert.Equal(("MainMenu", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void PauseFreezesWithAnAdThenResumesRestartsOrGoesHome()
    {
        Level();
        Do("click PauseMenu PauseButtonClicked");
        Assert.Contains("Advertisement.Show", Log);
        Assert.NotNull(Find("PauseMenuDialog"));
        Assert.Equal(0, Time.timeScale);
        Do("click PauseMenu ResumeButtonClicked");
        Assert.Null(Find("PauseMenuDialog"));
        Assert.Equal(1, Time.timeScale);
        Do("click PauseMenu PauseButtonClicked", "click PauseMenu RestartButtonClicked");
        Assert.NotNull(Find("ObjectiveDialog"));
        Do("click PauseMenu PauseButtonClicked", "click PauseMenu HomeButtonClicked");
        Assert.Equal(("MainMenu", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void WithNoUnityAdReadyTheInterstitialShows()
    {
        // Engine.Reset and Scenes.Register run after the base constructor's Host.Start, so this
        // level is reached without that start-up. Pausing is then expected to show the
        // interstitial and never call Advertisement.Show.
        Engine.Reset();
        Scenes.Register();
        Level();
        Do("click PauseMenu PauseButtonClicked");
        Assert.Contains("Interstitial shown", Log);
        Assert.DoesNotContain("Advertisement.Show", Log);
    }

    [Fact]
    public void SceneEffectsMoveScrollShakeAndRemoveThemselves()
    {
        Level();
        float woodX = Find("WoodTarget").transform.position.x, wagonZ = Find("Wagon").transform.position.z;
        Do("axis Mouse X -30");
        // After a shot at -30 degrees and another press, the metal target is gone and exactly one
        // MetalDeath clone is active. The water's main texture has also scrolled in y.
        Shoot();
        Do("key LeftControl", "wait 0.3");
        Assert.NotEqual(woodX, Find("WoodTarget").transform.position.x);
        Assert.NotEqual(wagonZ, Find("Wagon").transform.position.z);
        Assert.Single(Engine.ActiveObjects, g => g.name == "MetalDeath(Clone)");
        Assert.Null(Find("MetalTarget"));
        Assert.True(Get<MeshRenderer>("Water").material.GetTextureOffset("_MainTex").y > 0);
        Do("wait 3.5");
        Assert.Null(Find("Tracer(Clone)"));
        Assert.Null(Find("Shell(Clone)"));
        Do("axis Vertical 1");
        Assert.Equal(15, Find("FlyCamera").transform.position.magnitude, 3);
        // After stopAllMovement the wagon's z is sampled. StopMovement must then hold the wagon
        // still over 0.5 s and disable its splineMove.
        Do("click StopAll stopAllMovement");
        wagonZ = Find("Wagon").transform.position.z;
        Do("wait 0.5", "click Wagon StopMovement");
        Assert.Equal(wagonZ, Find("Wagon").transform.position.z);
        Assert.False(Get<SWS.splineMove>("Wagon").enabled);
        Do("click BulletSound PlayBulletSound");
        Assert.Single(Get<AudioSource>("BulletSound").played);
    }
}
