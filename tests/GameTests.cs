// One test for each thing the game does, run through the scripts as the example's scenes
// join them, on the engine stand-in's frames and the example's typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The assembly attribute makes the tests run one at a time, because the host, the input lists and
/// GManager.instance are static and shared. Each test begins with Game.Start or Enter.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Runs each command through Game.Run in order, exactly as typed lines would be.
    /// </summary>
    internal static void Play(params string[] commands)
    {
        foreach (var c in commands) Game.Run(c);
    }

    /// <summary>Starts the game and clicks through the title into the house.</summary>
    internal static void Enter()
    {
        // The title click loads the house, which Host.scene then names Yandere.
        Game.Start();
        Play("click Title");
    }

    /// <summary>
    /// Find sees only active, undestroyed objects. Assert.Null(O(name)) therefore passes for a
    /// removed or hidden object, while Get or Put on a hidden one throws.
    /// </summary>
    internal static GameObject O(string name) => GameObject.Find(name);
    internal static T Get<T>(string name) where T : Component => O(name).GetComponent<T>();
    internal static string Message => Get<Text>("Message").text;
    internal static Animator Anim(string name) => Get<Animator>(name);

    /// <summary>
    /// Moves the object in x and z and keeps its height. Children move with it, so putting the
    /// Player also carries PlayerCamera, Hold and FootSteps.
    /// </summary>
    internal static void Put(string name, float x, float z)
    {
        var t = O(name).transform;
        t.position = new Vector3(x, t.position.y, z);
    }

    [Fact]
    public void StartUpLogsAndSetsA960x540Window()
    {
        Game.Start();
        Assert.Contains("After Scene is loaded and game is running", Host.lines);
        Assert.Equal((960, 540, false), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void TitleClickStopsMusicPlaysClickAndLoadsGame()
    {
        Game.Start();
        // The title music is already playing from Build. The click must stop it, play Click
        // exactly once and switch Host.scene.
        var title = Get<AudioSource>("Title");
        Assert.True(title.isPlaying);
        Play("click Title");
        Assert.False(title.isPlaying);
        Assert.Equal("Click", Assert.Single(title.oneShots).name);
        Assert.Equal("Yandere", Host.scene);
    }

    [Fact]
    public void EscapeQuits()
    {
        Enter();
        Play("hold Escape 1");
        Assert.True(Host.quit);
    }

    [Fact]
    public void FirstManagerAndItsFlagsOutliveSceneLoads()
    {
        Game.Start();
        var first = GManager.instance;
        first.backDoor = 2;
        // The extra frame lets the house scene's duplicate manager remove itself. Afterwards one
        // manager remains, the first, with the flag set before the load.
        Play("click Title", "wait 1");
        Assert.Same(first, GManager.instance);
        Assert.Equal(1, Host.objects.Count(o => o.name == "GManager"));
        Assert.Equal(2, GManager.instance.backDoor);
    }

    [Fact]
    public void EntranceNeedsTwoKeysAndThePasscodeOnce()
    {
        Enter();
        // From (0, 2), the door at (0, 6) is 4 away, the keys at (-3, 2) and (3, 2) are 3 away,
        // and the PC at (-3, -2) is 5 away.
        Put("Player", 0, 2);
        Play("click EntranceDoor");
        Assert.Contains("two keys and passcode", Message);
        Play("click EntranceDoorKeyA", "click EntranceDoorKeyB", "click NotePC");
        Assert.Contains("password", Message);
        Assert.Null(O("EntranceDoorKeyA"));
        // Password, then the PC twice, leaves entranceDoor at 3 with Door2R enabled. One more
        // click on the door makes it 4 and fires In only once.
        Play("click Password", "click NotePC", "click NotePC", "wait 1");
        Assert.Equal(3, GManager.instance.entranceDoor);
        Assert.True(Get<Door2R>("EntranceDoor").enabled);
        Play("click EntranceDoor", "wait 1");
        Assert.Equal(4, GManager.instance.entranceDoor);
        Assert.Contains("unlocked entrance door", Message);
        Assert.Equal("In", Anim("EntranceDoor").triggers.Single());
    }

    [Fact]
    public void BackDoorOpensWithTheRedKey()
    {
        Enter();
        // The door at (8, 4) is 3 away. The key lies at either (6, -3) or (8, -3), and the click
        // finds it by name either way because Aim uses its current position.
        Put("Player", 8, 1);
        Play("click BackDoor");
        Assert.Contains("I need a key", Message);
        Assert.False(Get<Door2>("BackDoor").enabled);
        // backDoor goes from 0 to 1 with the key, which enables Door2, and to 2 once the door is
        // clicked.
        Play("click BackDoorKey", "wait 1");
        Assert.Equal(1, GManager.instance.backDoor);
        Assert.True(Get<Door2>("BackDoor").enabled);
        Play("click BackDoor", "wait 1");
        Assert.Equal(2, GManager.instance.backDoor);
        Assert.Contains("unlocked the backdoor", Message);
        Assert.Equal("In", Anim("BackDoor").triggers.Single());
    }

    [Fact]
    public void BasementDoorUnlockEnablesItsFallingObject()
    {
        Enter();
        Put("Player", 13, 1);
        Play("click ToB1F_Door");
        Assert.Contains("I need a key", Message);
        Play("click ToB1FDoorKey", "wait 1");
        Assert.Contains("light blue key", Message);
        Assert.True(Get<DoorAR>("ToB1F_Door").enabled);
        // VaseB's FallObject stays off until the door is opened and toB1F_Door reaches 2.
        Assert.False(Get<FallObject>("VaseB").enabled);
        Play("click ToB1F_Door", "wait 1");
        Assert.Equal(2, GManager.instance.toB1F_Door);
        Assert.True(Get<FallObject>("VaseB").enabled);
        Assert.Equal("In", Anim("ToB1F_Door").triggers.Single());
    }

    [Fact]
    public void LockedRoomOpensWithThePurpleKey()
    {
        Enter();
        Put("Player", 17, 1);
        Play("click LockedRoom");
        Assert.Contains("I need a key", Message);
        Play("click RoomKey", "wait 1");
        Assert.Equal(1, GManager.instance.lockedRoom);
        Assert.True(Get<DoorAR>("LockedRoom").enabled);
        Play("click LockedRoom", "wait 1");
        Assert.Equal(2, GManager.instance.lockedRoom);
        Assert.Contains("I unlock the door", Message);
    }

    [Fact]
    public void StorageUnlockEnablesItsFallingObject()
    {
        Enter();
        Put("Player", 22, 1);
        Play("click 2FStorageDoor");
        Assert.Contains("I need a key", Message);
        Play("click 2FStorageKey", "wait 1");
        Assert.Equal(1, GManager.instance.storage2F);
        Assert.True(Get<DoorA>("2FStorageDoor").enabled);
        Play("click 2FStorageDoor", "wait 1");
        Assert.Equal(2, GManager.instance.storage2F);
        Assert.True(Get<FallObject>("Vase").enabled);
    }

    [Fact]
    public void PowerStoppedOnceThenTheGateKeyThenTheGate()
    {
        Enter();
        // (2, -5) is about 4.1 from the generator at (1, -9): sqrt(1 + 16).
        Put("Player", 2, -5);
        Play("click ShedGenerator");
        Assert.Contains("I need a lever", Message);
        // After the lever, two clicks on the generator give generator 2 and gate 1, stop the hum,
        // destroy the fence and move the spare lever onto LeverPlace.
        Play("click Lever", "click ShedGenerator", "click ShedGenerator", "wait 1");
        Assert.Equal((2, 1), (GManager.instance.generator, GManager.instance.gate));
        Assert.False(Get<AudioSource>("ShedGenerator").isPlaying);
        Assert.Null(O("ElectricFence"));
        Assert.Equal(O("LeverPlace").transform.position, O("GeneratorLever").transform.position);

        Put("Player", 1, -12);
        Play("click Gate");
        Assert.Contains("I need a key and stopping electricity", Message);
        // While the slider shows, the player's FirstPersonController is off, so 50 frames of W
        // leave it in place.
        Play("click GateKey", "hold W 50");
        Assert.True(O("GateKeySlider").activeSelf);
        Assert.Equal(1, O("Player").transform.position.x);
        Assert.False(Get<FirstPersonController>("Player").enabled);
        // Using the key takes gate to 2 and re-enables walking. A further click makes it 3, and
        // the click after that loads Clear.
        Play("click Gate", "wait 50");
        Assert.Null(O("GateKey"));
        Assert.Null(O("GateKeySlider"));
        Assert.Equal(2, GManager.instance.gate);
        Assert.True(Get<FirstPersonController>("Player").enabled);
        Play("click Gate");
        Assert.Equal(3, GManager.instance.gate);
        Assert.Equal("Yandere", Host.scene);
        Play("click Gate");
        Assert.Equal("Clear", Host.scene);
    }

    [Fact]
    public void GrabHoldsAtPosAndRightClickThrowsForward()
    {
        Enter();
        // The extinguisher at (-6, -1) is 2 ahead. Walking 15 frames checks that the held item
        // keeps to Hold.
        Put("Player", -6, -3);
        var item = O("Extinguisher");
        Play("click Extinguisher", "hold W 15");
        Assert.True(item.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(O("Hold").transform.position, item.transform.position);
        // Forward is read before the throw so the throw can be checked: the velocity's z is 5
        // times the camera's forward z.
        var forward = O("PlayerCamera").transform.forward;
        Play("rclick");
        Assert.False(item.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(item.transform.parent);
        Assert.Equal(forward.z * 5, item.GetComponent<Rigidbody>().velocity.z, 3);
        // After 60 frames the item has landed. A right click with nothing held must leave it where
        // it is.
        Play("wait 60");
        var landed = item.transform.position;
        Play("rclick");
        Assert.Equal(landed, item.transform.position);
    }

    [Fact]
    public void RightClickClearsTheMessageAndSelection()
    {
        Enter();
        Play("click NotePC", "rclick");
        Assert.Null(Message);
        Assert.Null(Get<Interact>("PlayerCamera").itemName);
    }

    [Fact]
    public void ClickedDoorsToggleAndThePursuerOpensThem()
    {
        Enter();
        // (28, 0) is about 4.5 from each of the four doors at x 26 or 30, z ±4: sqrt(4 + 16).
        Put("Player", 28, 0);
        foreach (var (door, open) in new[] { ("StudyDoor", "Out"), ("SlideDoor", "Open"), ("IronGrill", "Open"), ("Cupboard", "Open") })
        {
            // Opening then closing, with a frame after each, gives exactly two triggers. StudyDoor
            // opens with Out and the others with Open.
            Play("click " + door, "wait 1", "click " + door, "wait 1");
            Assert.Equal(new[] { open, "Close" }, Anim(door).triggers);
        }
        // Half a unit from SlideDoor at (26, -4), the pursuer reopens it within one frame with no
        // click.
        Put("Yandere-Chan", 26, -3.5f);
        Play("wait 1");
        Assert.Equal("Open", Anim("SlideDoor").triggers.Last());
    }

    [Fact]
    public void WalkThroughDoorsOpenAndRestTheirTriggerFor50Frames()
    {
        Enter();
        // Half a unit from HallDoor at (34, 0), the door opens with Out and drops its collider. 50
        // frames after the player steps away, the collider is back.
        Put("Player", 34, -0.5f);
        Play("wait 1");
        Assert.Equal("Out", Anim("HallDoor").triggers.Single());
        Assert.False(Get<Collider>("HallDoor").enabled);
        Put("Player", 34, -3);
        Play("wait 50");
        Assert.True(Get<Collider>("HallDoor").enabled);
        Put("Yandere-Chan", 38, 0.5f);
        Play("wait 1");
        Assert.Equal("Slide", Anim("AutoDoor").triggers.Single());
    }

    [Fact]
    public void KeyItemsVanishCountAndStartAtASpawnPoint()
    {
        Enter();
        Play("wait 1");
        // After one frame, BackDoorKey is parented to one of its spots and sits on it, while
        // RoomKey only takes a spot's position and has no parent.
        var key = O("BackDoorKey").transform;
        Assert.Contains(key.parent.gameObject.name, new[] { "KeySpotA", "KeySpotB" });
        Assert.Equal(key.parent.position, key.position);
        var roomKey = O("RoomKey").transform;
        Assert.Null(roomKey.parent);
        Assert.Contains(roomKey.position, new[] { O("RoomKeySpotA").transform.position, O("RoomKeySpotB").transform.position });
        // (-3, 3) is about 2.8 from EntranceKeyA at (-5, 5). Taking it counts entranceDoor up to 1
        // and removes the key.
        Put("Player", -3, 3);
        Play("click EntranceKeyA", "wait 1");
        Assert.Null(O("EntranceKeyA"));
        Assert.Equal(1, GManager.instance.entranceDoor);
    }

    [Fact]
    public void HidingSwapsThePlayerForThatViewAndBack()
    {
        Enter();
        var player = O("Player");
        var hide = Get<Hide>("CameraController");
        // HidePointD (i = 3 when built) is at (-12, -6), 2 from here. While hidden, Camera.main is
        // the view 1 above the point, so the second click aims straight down: pitch = -atan2(-1,
        // 0) = 90°.
        Put("Player", -10, -6);
        Play("click HidePointD", "wait 1");
        Assert.False(player.activeSelf);
        Assert.True(hide.hideD.activeSelf);
        Assert.True(hide.hideMode);
        Assert.Same(hide.hideD, Camera.main.gameObject);
        Play("click HidePointD", "wait 1");
        Assert.True(player.activeSelf);
        Assert.False(hide.hideD.activeSelf);
        Assert.False(hide.hideMode);
    }

    [Fact]
    public void PursuerIdlesThenWalksToAPatrolPoint()
    {
        Enter();
        var enemy = O("Yandere-Chan");
        // The pursuer idles for more than 100 frames and walks by 103, with its audio pitch at
        // 0.7.
        Play("wait 100");
        Assert.False(Anim("Yandere-Chan").GetBool("Walk"));
        Assert.Equal(60, enemy.transform.position.x);
        Play("wait 3");
        Assert.True(Anim("Yandere-Chan").GetBool("Walk"));
        Assert.Equal(0.7f, enemy.GetComponent<AudioSource>().pitch);
        Assert.NotEqual(60, enemy.transform.position.x);
    }

    [Fact]
    public void CaughtLoadsGameOverWhichClearsEveryFlag()
    {
        Enter();
        var flags = GManager.instance;
        // Every flag is set to 1 and the pursuer is put half a unit from the player at the origin.
        // Within two frames the game-over scene loads, and the same manager's flags are all 0.
        flags.entranceDoor = flags.toB1F_Door = flags.backDoor = flags.generator = flags.storage2F = flags.lockedRoom = flags.pc = flags.gate = 1;
        Put("Yandere-Chan", 0.5f, 0);
        Play("wait 2");
        Assert.Equal("GameOver", Host.scene);
        Assert.Equal(new int[8], new[] { flags.entranceDoor, flags.toB1F_Door, flags.backDoor, flags.generator, flags.storage2F, flags.lockedRoom, flags.pc, flags.gate });
        // A click with no name only presses, and that takes game over back to Title.
        Play("click");
        Assert.Equal("Title", Host.scene);
    }

    [Fact]
    public void ClearShowsThePlayTimeAndAClickClearsFlags()
    {
        Enter();
        Play("wait 3930");
        Assert.Equal("1分5秒", GManager.instance.timer);
        var flags = GManager.instance;
        // With every flag at 3, one click on the gate at (0, -16) from (0, -13) loads Clear. Its
        // text repeats the timer read before.
        flags.entranceDoor = flags.toB1F_Door = flags.backDoor = flags.generator = flags.storage2F = flags.lockedRoom = flags.pc = flags.gate = 3;
        Put("Player", 0, -13);
        Play("click Gate", "wait 1");
        Assert.Equal("Clear Time : 1分5秒", Get<Text>("ClearTime").text);
        // Clicking the clear screen zeroes all eight flags and returns to Title.
        Play("click");
        Assert.Equal(new int[8], new[] { flags.entranceDoor, flags.toB1F_Door, flags.backDoor, flags.generator, flags.storage2F, flags.lockedRoom, flags.pc, flags.gate });
        Assert.Equal("Title", Host.scene);
    }

    [Fact]
    public void OpeningTextHoldsThenFadesAndScreensFadeOut()
    {
        Enter();
        Play("wait 1");
        Assert.Equal("家から脱出せよ。\n Escape this house.", Get<Text>("StartText").text);
        // After 102 more frames both fade images are gone and the text has begun to fade. 100
        // frames later the text object is gone too.
        Play("wait 102");
        Assert.Null(O("FadeBlack"));
        Assert.Null(O("FadeWhite"));
        Assert.Equal(0.96f, Get<Text>("StartText").color.a, 3);
        Play("wait 100");
        Assert.Null(O("StartText"));
    }

    [Fact]
    public void MusicZonesSwitchOnceAndBackOnTheNextEntry()
    {
        Enter();
        var music = Get<AudioSource>("Player");
        // Garden is an Outside-tagged sphere of radius 0.8 at (8, 7). Entering sets OutsideMusic,
        // and leaving then entering again sets the clip back to null. UnderGround at (14, 7) gives
        // its music at volume 0.5.
        Put("Player", 8, 7);
        Play("wait 2");
        Assert.Equal("OutsideMusic", music.clip.name);
        Put("Player", 8, 0);
        Play("wait 1");
        Put("Player", 8, 7);
        Play("wait 2");
        Assert.Null(music.clip);
        Put("Player", 14, 7);
        Play("wait 2");
        Assert.Equal(("UnderGroundMusic", 0.5f), (music.clip.name, music.volume));
    }

    [Fact]
    public void RunningStepsAreLouderAndHeardFarther()
    {
        Enter();
        // One frame each: the running frame's values are replaced on the walking frame.
        Play("hold LeftShift+W 1");
        Assert.Equal((0.1f, 15f), (Get<AudioSource>("FootSteps").volume, Get<SphereCollider>("FootSteps").radius));
        Play("hold W 1");
        Assert.Equal((0.05f, 0.5f), (Get<AudioSource>("FootSteps").volume, Get<SphereCollider>("FootSteps").radius));
    }

    [Fact]
    public void ASecondLandingIsANoiseThePursuerHears()
    {
        Enter();
        // storage2F at 2 lets the vase's FallObject act. The player at (24, -4) is 3 from the
        // vase, and the pursuer 7 beyond it faces 180°, along -z, away from the vase.
        GManager.instance.storage2F = 2;
        Put("Player", 24, -4);
        Put("Yandere-Chan", 24, -14);
        O("Yandere-Chan").transform.eulerAngles = new Vector3(0, 180, 0);
        var vase = Get<SphereCollider>("Vase");
        // The vase is grabbed and thrown. 15 frames later it is still 0.5 across. 10 frames on,
        // its radius is 10 and the pursuer runs. 15 more shrink it to 0.3.
        Play("wait 1", "click Vase", "rclick", "wait 15");
        Assert.Equal(0.5f, vase.radius);
        Assert.False(Anim("Yandere-Chan").GetBool("Run"));
        Play("wait 10");
        Assert.Equal(10, vase.radius);
        Assert.True(Anim("Yandere-Chan").GetBool("Run"));
        Play("wait 15");
        Assert.Equal(0.3f, vase.radius);
    }

    [Fact]
    public void TheTrapFallsOnThePlayer()
    {
        Enter();
        // Half a unit from the Guillotine at (42, 0).
        Put("Player", 42, 0.5f);
        Play("wait 1");
        Assert.Equal("Blade", Get<AudioSource>("Guillotine").oneShots.Single().name);
        Assert.Equal("Fall", Anim("Guillotine").triggers.Single());
    }

    [Fact]
    public void MouseTurnsTheCameraWithNoRoll()
    {
        Enter();
        // From level angles, DX 30 turns yaw to 40 and DY -15 turns pitch to 20, looking down.
        // Roll stays 0.
        Play("look 30 -15");
        var angles = O("PlayerCamera").transform.eulerAngles;
        Assert.Equal((20, 40, 0), ((int)MathF.Round(angles.x), (int)MathF.Round(angles.y), angles.z));
    }

    [Fact]
    public void SkyRotatesEveryFrameAndWraps()
    {
        Enter();
        var sky = Get<SkyBoxRotation>("Sky").sky;
        // At a rotateSpeed of 0.05 per frame, 10 frames give 0.5. From 359.98, one frame gives
        // 360.03, which wraps to 0.03.
        Play("wait 10");
        Assert.Equal(0.5f, sky.GetFloat("_Rotation"), 3);
        sky.SetFloat("_Rotation", 359.98f);
        Play("wait 1");
        Assert.Equal(0.03f, sky.GetFloat("_Rotation"), 3);
    }

    [Fact]
    public void ADecalRemovesItselfAfterItsLifetime()
    {
        Enter();
        // Still there after 295 frames and gone by 305.
        Play("wait 295");
        Assert.NotNull(O("Decal"));
        Play("wait 10");
        Assert.Null(O("Decal"));
    }

    [Fact]
    public void WaterPutsOutTheFire()
    {
        Enter();
        Play("wait 5");
        Assert.True(O("Fire").activeSelf);
        // Put keeps height 0, so the extra 1.5 lifts the extinguisher to the fire's height. The
        // radius-1 fire at (-6, 8) then starts 1 unit ahead along +z, within the particles' reach.
        Put("Extinguisher", -6, 6);
        O("Extinguisher").transform.position += new Vector3(0, 1.5f, 0);
        // Kept before the frame, because O returns null once the fire is no longer active.
        var fire = O("Fire");
        Play("wait 1");
        Assert.False(fire.activeSelf);
    }
}
