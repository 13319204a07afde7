/*
 * Checks the first-person player in Level1 through the Play base. Keys, held keys and the joystick
 * drive crouching, running, jumping and walking, whose camera animations and ground sounds are
 * read back. The gun switch and the gun screen's turning display guns are checked last.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void PlayerCrouchesRunsJumpsLandsAndStepsWithTheGroundsSounds()
    {
        Level();
        Do("key c");
        // Crouching plays CrOn and drops the controller height to 1. A second c stands the player
        // up, and holding w with LeftShift starts the run.
        Assert.Equal(("CrOn", 1f), (Get<Animation>("CrouchCam").playing, Get<CharacterController>("Fps").height));
        Do("key c", "hold w", "hold LeftShift", "wait 0.1");
        Assert.Equal(("CrOff", "RunOn"), (Get<Animation>("CrouchCam").playing, Get<Animation>("RunCam").playing));
        Assert.True(CharacterMotor.isRun);
        Do("release w", "release LeftShift", "key Space");
        Assert.Equal(("RunOff", "JumpOn"), (Get<Animation>("RunCam").playing, Get<Animation>("JumpCam").playing));
        // The level's ground is dirt, so the jump and landing sounds use the Dirt clips, and the
        // landing is heard after 0.6 s.
        Assert.True(Played("Fps", "DirtJumpSound"));
        Do("wait 0.6");
        Assert.Equal("JumpOff", Get<Animation>("JumpCam").playing);
        Assert.True(Played("Fps", "DirtFallSound"));
        Do("joystick 0 1", "wait 0.6");
        Assert.Equal("MoveOn", Get<Animation>("MoveCam").playing);
        Assert.Contains(Get<AudioSource>("Fps").played, c => c.name.StartsWith("DirtMoveSound"));
    }

    [Fact]
    public void TargetGroundsStepAsTheirPlainSurface()
    {
        Level();
        Find("Ground").tag = "TargetMetal";
        Do("wait 0.02");
        Assert.Equal("Metal", Get<SoundMove>("Fps").Ground);
    }

    [Fact]
    public void NoStandingUpOrCrouchingUnderACeiling()
    {
        Level();
        Do("key c");
        var ceiling = new GameObject("Ceiling");
        // A collider placed at y 2 above the crouched player blocks the second c, so crouching
        // stays true and the height stays 1.
        ceiling.transform.position = new Vector3(0, 2, 0);
        ceiling.AddComponent<Collider>();
        Do("key c");
        Assert.True(Crouch.crouching);
        Assert.Equal(1, Get<CharacterController>("Fps").height);
    }

    [Fact]
    public void GunSwitchesOnQOrItsButtonWithSightsSwayAndTurningDisplayGuns()
    {
        Level();
        Assert.NotNull(Find("RedDotSight"));
        Assert.Equal("Ran", Get<Animation>("GunSway").playing);
        // q and the change button each swap rifle and pistol. After two clicks with no wait
        // between them and then q, the rifle is drawn again.
        Do("key q", "wait 1.1");
        Assert.Equal((true, false), (Find("Pistol") != null, Find("Rifle") != null));
        Do("click Weapons GunChangeButtonClicked", "wait 1.1");
        Assert.NotNull(Find("Rifle"));
        Assert.Null(Find("Pistol"));
        Do("click Weapons GunChangeButtonClicked", "click Weapons GunChangeButtonClicked", "wait 1.1", "key q", "wait 1.1");
        Assert.Equal((true, false), (Find("Rifle") != null, Find("Pistol") != null));
        Load("GunSelection");
        // On the gun screen the display gun turns by 30 degrees of yaw over one second, checked to
        // one decimal.
        float yaw = Find("Gun1").transform.eulerAngles.y;
        Do("wait 1");
        Assert.Equal(30, Find("Gun1").transform.eulerAngles.y - yaw, 1);
    }
}
