/*
 * Builds every scene in code. Register maps each scene name to a builder method through
 * Engine.AddScene. Each builder creates objects with small helpers (Make, Label, Sound, Prefab,
 * Effect, Weapon, Target, OffCamera), attaches the game's scripts and fills their fields with the
 * objects it created. One builder serves all five levels. It lays out the gameplay screen, the
 * player's nested camera rig, the weapons, the last-bullet shot and the targets placed around the
 * player's start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes in build order, each holding only what the scripts find by name, tag, child index or
/// field. Art is a blank placeholder: prefabs are empty objects, sounds are named clips.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("LevelSelection", LevelSelection);
        Engine.AddScene("GunSelection", GunSelection);
        // Level1 to Level5 share one builder; only Level5 gets the extra Level5Terrain object.
        for (int i = 1; i <= 5; i++)
        {
            // Copied into a local inside the loop so that each lambda captures its own value; a
            // lambda capturing i would see the shared loop variable, which ends at 6.
            bool level5 = i == 5;
            Engine.AddScene("Level" + i, () => Level(level5));
        }
        // Registered with AddResource rather than built inside any scene.
        Engine.AddResource("Level1Environment", new GameObject("Level1Environment"));
    }

    /// <summary>
    /// Sets the parent before zeroing the local position and rotation, so a child sits at its
    /// parent's origin; the active flag is applied last.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        // A null parent gives a null transform here, leaving the object at the root.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = Vector3.zero;
        g.transform.localRotation = Quaternion.identity;
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

    // An object whose AudioSource holds a placeholder clip named after it.
    static GameObject Sound(string name)
    {
        var g = Make(name);
        g.AddComponent<AudioSource>().clip = new AudioClip(name);
        return g;
    }

    static void Common()
    {
        // Every scene builder calls this, so each scene has its own button-click sound object and
        // Ads object.
        Sound("buttonclick");
        Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void MainMenu()
    {
        var menu = Make("MainMenu").AddComponent<MainMenuScriptNew>();
        // The menu's three fields are separate root objects, not children of MainMenu.
        menu.MainMenuButtons = Make("MainMenuButtons");
        menu.RateUsDialog = Make("RateUsDialog");
        menu.ExitDialog = Make("ExitDialog");
        Common();
    }

    static void LevelSelection()
    {
        var selection = Make("LevelSelection").AddComponent<LevelSelectionScript>();
        selection.LevelNumberText = Label("LevelNumberText");
        selection.LevelNameText = Label("LevelNameText");
        selection.LevelDescripitionText = Label("LevelDescripitionText");
        selection.RewardText = Label("RewardText");
        GameObject locks = Make("Locks"), levels = Make("Levels");
        // Creates Lock1 to Lock15 under Locks and LevelButton1 to LevelButton15 under Levels; each
        // button gets an Animator.
        for (int i = 1; i <= 15; i++)
        {
            Make("Lock" + i, locks);
            Make("LevelButton" + i, levels).AddComponent<Animator>();
        }
        // The loading image exists from the start but is disabled.
        Make("Loading").AddComponent<Image>().enabled = false;
        Common();
    }

    static void GunSelection()
    {
        var guns = Make("GunSelection").AddComponent<GunSelectionScript>();
        guns.cashText = Label("CashText");
        // The buy button, the lock overlay and both dialogs start inactive.
        guns.BuyButton = Make("BuyButton", active: false);
        guns.Locked = Make("Locked", active: false);
        guns.gunPrices = new[] { 5000, 10000, 15000 };
        guns.GunPriceText = Label("GunPriceText");
        guns.BuyDialog = Make("BuyDialog", active: false);
        guns.NotEnoughCashDialog = Make("NotEnoughCashDialog", active: false);
        guns.leftButton = Make("LeftButton");
        guns.rightButton = Make("RightButton");
        guns.VideoButton = Make("VideoButton");
        guns.unlockAll = Make("UnlockAllButton");
        var display = new GameObject[4];
        var info = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Gun1 to Gun4 each rotate through RotateGun; their info labels read "Rifle 1" to
            // "Rifle 4".
            display[i] = Make("Gun" + (i + 1));
            display[i].AddComponent<RotateGun>();
            info[i] = Label("GunInfo" + (i + 1)).gameObject;
            info[i].GetComponent<Text>().text = "Rifle " + (i + 1);
        }
        (guns.Gun1, guns.Gun2, guns.Gun3, guns.Gun4) = (display[0], display[1], display[2], display[3]);
        (guns.gunInfo1, guns.gunInfo2, guns.gunInfo3, guns.gunInfo4) = (info[0], info[1], info[2], info[3]);
        var loading = Make("Loading");
        loading.AddComponent<Image>().enabled = false;
        // The loading text is a child of Loading and starts inactive.
        Label("LoadingText", loading).gameObject.SetActive(false);
        Common();
    }

    static GameObject Prefab(string name, Action<GameObject> fill = null)
    {
        var g = new GameObject(name);
        // The fill callback runs on the object before it is handed to Engine.Prefab, and the
        // helper returns whatever Engine.Prefab returns.
        fill?.Invoke(g);
        return Engine.Prefab(g);
    }

    // A hit or death effect that removes itself, as the scripts' particle effects do.
    static GameObject Effect(string name, bool blood = false) => Prefab(name, g =>
    {
        var effect = g.AddComponent<BloodParticleDestroy>();
        // Just takes the blood flag; only BloodHit passes true.
        effect.Just = blood;
        (effect.Blood1, effect.Blood2, effect.Blood3) = (new AudioClip("Blood1"), new AudioClip("Blood2"), new AudioClip("Blood3"));
    });

    /// <summary>
    /// Gives each public field of T a clip named after the ground and the field, so
    /// DirtSoundSet.MoveSound1 gets "DirtMoveSound1". Every public field must be an AudioClip, or
    /// SetValue throws.
    /// </summary>
    static T Clips<T>(string ground) where T : new()
    {
        var sounds = new T();
        foreach (var f in typeof(T).GetFields()) f.SetValue(sounds, new AudioClip(ground + f.Name));
        return sounds;
    }

    static Gun Weapon(string name, GameObject parent, GameObject fps, GameObject animations, bool active)
    {
        var g = Make(name, parent, active);
        g.AddComponent<Animation>();
        g.AddComponent<AudioSource>();
        var gun = g.AddComponent<Gun>();
        gun.Objects.Fps = fps;
        // The same animation object serves for both firing and reloading.
        gun.Objects.FireObj = gun.Objects.ReloadObj = animations;
        // The silencer is a child of the gun object.
        gun.Objects.Silincer = Make(name + "Silencer", g);
        var o = gun.GunOptions;
        (o.Ammo, o.LeftAmmo, o.ClipAmmo, o.Zoom, o.Damage, o.Recoil, o.AimSensitivity) = (5, 10, 5, 20, 50, 2, 0.5f);
        o.TimeOptions.FireBulletTime = 0.1f;
        (o.Sounds.FireSound, o.Sounds.FireSilincerSound, o.Sounds.ReloadSound) = (new AudioClip("Fire"), new AudioClip("FireSilenced"), new AudioClip("Reload"));
        return gun;
    }

    // A target at a yaw (degrees, right of the start view) and distance from the player.
    static GameObject Target(string name, string tag, float yaw, float distance, Vector3 size)
    {
        var t = Make(name);
        t.tag = tag;
        float r = yaw * Mathf.Deg2Rad;
        t.transform.position = new Vector3(MathF.Sin(r) * distance, 1, MathF.Cos(r) * distance);
        // Turns the target's forward to point from the origin out through the target, so it faces
        // away from the player's start.
        t.transform.rotation = Quaternion.AngleAxis(yaw, Vector3.up);
        // A zero size means no collider, which is how the wagon is built.
        if (size != Vector3.zero) t.AddComponent<Collider>().size = size;
        return t;
    }

    static Camera OffCamera(string name, GameObject parent = null)
    {
        var camera = Make(name, parent).AddComponent<Camera>();
        camera.enabled = false;
        return camera;
    }

    static void Level(bool level5)
    {
        // The screen.
        var gameplay = Make("Gameplay").AddComponent<GameplayScript>();
        (gameplay.TotalKillCount, gameplay.HP, gameplay.KillAfterAlert) = (2, 3, 3);
        gameplay.HealthBar = Make("HealthBar");
        gameplay.HealthBar.transform.localPosition = new Vector3(0, 1, 1);
        gameplay.KillText = Label("KillText");
        Label("LevelText");
        // AmmoText is found through its PlayerText tag rather than a field.
        Label("AmmoText").tag = "PlayerText";
        gameplay.LComplete = Make("LevelCompleteBanner", active: false);
        gameplay.LFailed = Make("LevelFailedBanner", active: false);
        gameplay.GameButtons = new[] { Make("PauseButton"), Make("FireButton"), Make("ZoomButton"), Make("GunChangeButton") };
        gameplay.LevelCompleteDialog = Make("LevelCompleteDialog", active: false);
        gameplay.LevelCompleteDialog.AddComponent<LevelCompleteScript>().RewardText = Label("RewardText", gameplay.LevelCompleteDialog);
        gameplay.LevelFailDialog = Make("LevelFailDialog", active: false);
        gameplay.LevelFailDialog.AddComponent<LevelFailScript>();
        Sound("LevelCompleteSound");
        Sound("PlayerDeathSound");
        Sound("BulletSound").AddComponent<AnimationSoundEventScript>();
        Common();
        Make("PauseMenu").AddComponent<PauseMenuScript>().PauseMenuDialog = Make("PauseMenuDialog", active: false);
        var objective = Make("Objective").AddComponent<ObjectiveDialogScript>();
        // The objective dialog and the gameplay script share the same array instance of game
        // buttons.
        objective.GameButtons = gameplay.GameButtons;
        objective.ObjectiveDialog = Make("ObjectiveDialog");
        Make("GunSelected").AddComponent<GunSelectedScript>();
        Make("Blood").AddComponent<BleedBehavior>();
        Make("HitMarker").AddComponent<Hitted>();
        Make("FlyCamera").AddComponent<FlyThrough>();
        Make("StopAll").AddComponent<StopAllWayPointMovements>();
        if (level5) Make("Level5Terrain");
        var ground = Make("Ground");
        ground.tag = "Dirt";
        ground.transform.position = new Vector3(0, -0.5f, 0);
        // The 200×1×200 box is centred at y -0.5, so its top surface lies at y 0. The Dirt tag
        // selects the dirt sounds and hit effects.
        ground.AddComponent<Collider>().size = new Vector3(200, 1, 200);

        // The player: the motor, then a holder for each camera animation, then the camera.
        var fps = Make("Fps");
        fps.transform.position = new Vector3(0, 1, 0);
        fps.AddComponent<CharacterMotor>();
        fps.AddComponent<CharacterController>();
        fps.AddComponent<AudioSource>();
        // The chain runs Fps, CrouchCam, RunCam, JumpCam, MoveCam and then Main Camera, each
        // holder with its own Animation.
        var crouchCam = Make("CrouchCam", fps);
        crouchCam.AddComponent<Animation>();
        fps.AddComponent<Crouch>().mainCamera = crouchCam;
        var steps = fps.AddComponent<SoundMove>();
        steps.Fps = fps;
        (steps.MetalSounds, steps.DirtSounds, steps.RockSounds) = (Clips<MetalSoundSet>("Metal"), Clips<DirtSoundSet>("Dirt"), Clips<RockSoundSet>("Rock"));
        (steps.WoodSounds, steps.WaterSounds) = (Clips<WoodSoundSet>("Wood"), Clips<WaterSoundSet>("Water"));
        var runCam = Make("RunCam", crouchCam);
        runCam.AddComponent<Animation>();
        runCam.AddComponent<Run>().Fps = fps;
        var jumpCam = Make("JumpCam", runCam);
        jumpCam.AddComponent<Animation>();
        var jump = jumpCam.AddComponent<Jump>();
        (jump.Fps, jump.SoundEditor) = (fps, fps);
        var moveCam = Make("MoveCam", jumpCam);
        moveCam.AddComponent<Animation>();
        moveCam.AddComponent<Move>().Fps = fps;

        var cam = Make("Main Camera", moveCam);
        // The MainCamera tag lets Camera.main find this camera while it is enabled.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<SimpleSmoothMouseLook>();
        cam.AddComponent<AimSpeed>();
        cam.AddComponent<Zoom>();
        cam.AddComponent<CameraShake>();
        cam.AddComponent<FiringAndZooming>();
        var shoot = cam.AddComponent<ShootGunBullet>();
        var p = shoot.Particles;
        (p.Wood, p.Metal, p.Water, p.Dirt, p.Rock) = (Effect("WoodHit"), Effect("MetalHit"), Effect("WaterHit"), Effect("DirtHit"), Effect("RockHit"));
        p.Blood = Effect("BloodHit", true);
        p.Ray = Prefab("Tracer", g => { g.AddComponent<Rigidbody>(); g.AddComponent<LightDestroyBullet>(); });
        Make("FakeCamera", cam).AddComponent<Camera>();
        var scope = Make("ScopeCamera", cam);
        scope.AddComponent<Camera>();
        scope.AddComponent<ScopeZoom>();

        // The weapons: a rifle whose body follows the selected rifle, and a second gun for GunChanger.
        var weapons = Make("Weapons", cam);
        weapons.AddComponent<Animation>();
        objective.Gun = weapons;
        var sway = Make("GunSway", weapons);
        sway.AddComponent<Animation>();
        sway.AddComponent<RandomShoot>();
        Make("FlashHere", weapons);
        // The muzzle flash starts inactive; LastBulletEffect also holds it.
        var muzzle = Make("MuzzleFlash", weapons, false);
        muzzle.AddComponent<MuzzleFlashRot>();
        Make("ShellSpawner", weapons).AddComponent<BulletSpawner>().Bullet =
            Prefab("Shell", g => { g.AddComponent<Rigidbody>(); g.AddComponent<DiffirentRotateStartToBullet>(); });
        // Both guns use Weapons as their animation object. Only the rifle starts active.
        var rifle = Weapon("Rifle", weapons, fps, weapons, true);
        // Gun1Body to Gun4Body match the four guns of the gun selection scene.
        for (int i = 1; i <= 4; i++) Make("Gun" + i + "Body", rifle.gameObject);
        rifle.gameObject.AddComponent<Recoil>();
        var equipment = rifle.gameObject.AddComponent<EquitmentSelect>();
        // Both sights start inactive; EquitmentSelect holds them in Sights.
        var redDot = Make("RedDotSight", rifle.gameObject, false);
        redDot.AddComponent<AimEffect>();
        var hologram = Make("HologramSight", rifle.gameObject, false);
        hologram.AddComponent<HologramAim>();
        equipment.Sights = new[] { redDot, hologram };
        rifle.gameObject.AddComponent<SightAimInformation>().Gun = rifle.gameObject;
        var pistol = Weapon("Pistol", weapons, fps, weapons, false);
        var switcher = weapons.AddComponent<GunChanger>();
        (switcher.Guns, switcher.Anim, switcher.FirtsGun, switcher.SecondaryGun) = (new[] { rifle.gameObject, pistol.gameObject }, weapons, 0, 1);

        // The last bullet, which flies from the player to the last target.
        var bullet = Make("Bullet", active: false);
        // Starts at the player's position, (0, 1, 0).
        bullet.transform.position = fps.transform.position;
        var bulletTrigger = bullet.AddComponent<Collider>();
        (bulletTrigger.size, bulletTrigger.isTrigger) = (new Vector3(0.3f, 0.3f, 0.3f), true);
        Make("BulletBody", bullet).AddComponent<RotateBullet>();
        // The same bullet camera is given to the oil drum script below.
        var bulletCam = OffCamera("BulletCamera", bullet).gameObject;
        bullet.AddComponent<BulletHitGaurdScript>().BulletCamera = bulletCam;
        var last = Make("LastBullet").AddComponent<LastBulletEffect>();
        (last.Bullet, last.MuzzleFlash, last.MainCamera, last.BulletCamera) = (bullet, muzzle, cam, bulletCam);

        // Targets, by yaw from the start view: guard 0, wood 30, oil drum 60, water 90, metal -30,
        // train -60.
        var explosion = Prefab("Explosion").transform;
        // Tagged Player, at yaw 0 and distance 30: (0, 1, 30).
        var guard = Target("Guard", "Player", 0, 30, new Vector3(1, 2, 1));
        guard.AddComponent<Animator>();
        guard.AddComponent<TargetHealt>();
        guard.AddComponent<BulletEffects>();
        OffCamera("GaurdCamera", guard);
        Make("GaurdPivot", guard);
        var guardRifle = Make("GaurdRifle", guard);
        // The guard's rifle animator starts disabled.
        guardRifle.AddComponent<Animator>().enabled = false;
        Make("EnemyMuzzleFlash", guardRifle).tag = "EnemyMuzzleFlash";

        var wood = Target("WoodTarget", "TargetWood", 30, 25, new Vector3(6, 2, 1));
        wood.AddComponent<TargetHealt>();
        wood.AddComponent<Animator>();
        var mover = wood.AddComponent<MoveLeftRight>();
        (mover.Tar1, mover.Tar2, mover.Speed) = (Make("WoodLeft"), Make("WoodRight"), 1);
        // Offsets use world axes, not the target's turned ones. From (12.5, 1, 21.65), Tar1 lands
        // at x 11 and Tar2 at x 14.
        mover.Tar1.transform.position = wood.transform.position + Vector3.left * 1.5f;
        mover.Tar2.transform.position = wood.transform.position - Vector3.left * 1.5f;

        var metal = Target("MetalTarget", "TargetMetal", -30, 25, new Vector3(1, 2, 1));
        metal.AddComponent<Healt>().Death = Effect("MetalDeath");

        // The drum is tagged Metal. Yaw 60 and distance 25 place it at (21.65, 1, 12.5).
        var drum = Target("OilDrum", "Metal", 60, 25, new Vector3(1, 1.5f, 1));
        drum.AddComponent<MeshRenderer>();
        var drumScript = drum.AddComponent<OilDrumScript>();
        (drumScript.explosionPrefab, drumScript.BulletCamera) = (explosion, bulletCam);
        Make("DrumExplosionPoint", drum);
        Make("Pivot", drum);
        // OilDrumCamera is a root object, not a child of the drum.
        OffCamera("OilDrumCamera");

        // A flat 6×0.5×6 box at (20, 1, about 0).
        var water = Target("Water", "Water", 90, 20, new Vector3(6, 0.5f, 6));
        water.AddComponent<MeshRenderer>();
        water.AddComponent<UVScroller_water>();

        // The last wagon moves away from the player; its coupling is on its near end.
        var wagon = Target("Wagon", "Untagged", -60, 20, Vector3.zero);
        // splineMove moves the wagon along its forward, which points away from the player because
        // of Target's rotation; speed is 2.
        wagon.AddComponent<SWS.splineMove>().speed = 2;
        wagon.AddComponent<DisableMovement>();
        var body = Make("WagonBody", wagon);
        Make("WagonExplosionPoint", body);
        Make("Coupling", body).AddComponent<MeshRenderer>();
        var joint = Make("TrainJoint", wagon);
        joint.tag = "TrainJoint";
        // Sits 3 units behind the wagon's centre along its facing, on the player's side. The
        // collider keeps its default size of one unit.
        joint.transform.localPosition = new Vector3(0, 0, -3);
        joint.AddComponent<Collider>();
        Make("Pivot", joint);
        // LastDabaCamera is a root object, like OilDrumCamera.
        OffCamera("LastDabaCamera");
        Make("TrainDetach").AddComponent<TrainDetach>().explosionPrefab = explosion;
    }
}
