// The host's part of the Unity engine for this game, run on the engine stand-in in stubs/: builds
// each scene's objects (art and sound are blank placeholders), turns typed commands into the
// player's input and steps the frames. Commands, one a line:
//   click NAME | rclick | face NAME | hold KEYS N (e.g. LeftShift+W) | look DX DY | wait N
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.Characters.ThirdPerson;

public static class Game
{
    /// <summary>
    /// Sets Host.echo before Start, then feeds each typed line to Run until the input ends or
    /// Host.quit turns true. The tests call Start and Run directly and never set echo.
    /// </summary>
    public static void Main()
    {
        Host.echo = true;
        Start();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// Hands the host three things: the assembly that contains ScreenSize, Build as the callback
    /// that makes each scene from its name, and "Title" as the first scene. The tests call this
    /// again at the start of each run.
    /// </summary>
    public static void Start() => Host.Start(typeof(ScreenSize).Assembly, Build, "Title");

    /// <summary>
    /// Splits on spaces and drops empty pieces, so extra spaces do no harm and a blank line does
    /// nothing. An unknown first word only prints the usage. N, DX and DY go through int.Parse or
    /// float.Parse, which throw on text that is not a number.
    /// </summary>
    public static void Run(string command)
    {
        var word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        switch (word[0])
        {
            case "click":
                // The cursor stays at the screen centre: the camera turns to the object.
                if (word.Length > 1 && Camera.main != null) Aim(Camera.main.transform, word[1], false);
                // Button 0 is the left button, and exactly one frame follows the press. With no
                // name, or with no main camera, the click lands wherever the camera already
                // points.
                Input.pressed.Add(0);
                Frames(1);
                break;
            case "rclick":
                // Button 1 is the right button. The tests use it to throw a held item or to clear
                // the message.
                Input.pressed.Add(1);
                Frames(1);
                break;
            case "face":
                var player = GameObject.Find("Player");
                // The player's body turns in yaw only, then the camera is levelled to the same
                // heading. If the name is not found, neither turns and the message prints once.
                if (player != null && Aim(player.transform, word[1], true)) Aim(Camera.main.transform, word[1], true);
                break;
            case "hold":
                // Names are KeyCode members joined by '+', e.g. LeftShift+W, and Enum.Parse throws
                // on an unknown name. All keys stay held for the whole N frames and are released
                // together afterwards.
                foreach (var key in word[1].Split('+')) Input.held.Add(Enum.Parse<KeyCode>(key));
                Frames(int.Parse(word[2]));
                Input.held.Clear();
                break;
            case "look":
                // This method leaves the values in Input.axes after the frame and does not zero
                // them itself.
                Input.axes["Mouse X"] = float.Parse(word[1]);
                Input.axes["Mouse Y"] = float.Parse(word[2]);
                Frames(1);
                break;
            case "wait":
                Frames(int.Parse(word[1]));
                break;
            default:
                Console.WriteLine("commands: click NAME, rclick, face NAME, hold KEYS N, look DX DY, wait N");
                break;
        }
    }

    static void Frames(int count)
    {
        // Stops early once Host.quit is set, so a long hold of Escape ends after the frame that
        // quits.
        for (int i = 0; i < count && !Host.quit; i++) Host.Frame();
    }

    /// <summary>Turns t toward the named object; level keeps it upright.</summary>
    static bool Aim(Transform t, string name, bool level)
    {
        var target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no " + name + " here");
            return false;
        }
        var d = target.transform.position - t.position;
        // This is the horizontal distance only. When it is 0 (target straight above or below), yaw
        // is atan2(0, 0) = 0 and pitch is ±90°.
        float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
        // Yaw is measured from +z toward +x, and pitch is negated because a positive x angle looks
        // down. Example: t at (0, 1.5, 0), target at (3, 0, 4) gives d = (3, -1.5, 4) and flat =
        // 5, so yaw = atan2(3, 4) ≈ 36.9° and pitch = -atan2(-1.5, 5) ≈ 16.7°, looking down. Roll
        // is always 0, level forces pitch 0, and negative angles wrap into 0–360 in the Transform
        // setter.
        t.eulerAngles = new Vector3(level ? 0 : -MathF.Atan2(d.y, flat) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
        return true;
    }

    /// <summary>
    /// Called with each scene's name. Any name other than Title, GameOver and Clear builds the
    /// house, which is how the game scene (Yandere in the tests) is made.
    /// </summary>
    static void Build(string scene)
    {
        // One GManager a scene; the first is kept and the later ones destroy themselves.
        var manager = New("GManager", 0, 0);
        manager.AddComponent<GManager>();
        manager.AddComponent<ExitGame>();
        if (scene == "Title")
        {
            var title = New("Title", 0, 0);
            // The title music starts here at once. ToGame gets the Click clip, which the tests see
            // played once when the title is clicked.
            Sound(title, "TitleMusic").Play();
            title.AddComponent<ToGame>().clip = Clip("Click");
        }
        else if (scene == "GameOver")
            New("GameOverScreen", 0, 0).AddComponent<GameOver>();
        else if (scene == "Clear")
        {
            var screen = New("ClearTime", 0, 0);
            screen.AddComponent<Text>();
            screen.AddComponent<ClearTimeText>();
            screen.AddComponent<ToTitle>();
        }
        else
            House();
    }

    /// <summary>
    /// Builds every object of the game scene at fixed world positions. The tests rely on these
    /// coordinates, e.g. HidePointD at (-12, -6) and the pursuer at (60, 0).
    /// </summary>
    static void House()
    {
        // Hide updates before Interact, so it reads a click on a hide point in the frame after.
        var controller = New("CameraController", 0, 0);
        var hide = controller.AddComponent<Hide>();
        var player = New("Player", 0, 0, "Player");
        // The camera is a child of the player 1.5 up, and Hold is a child of the camera 1 ahead in
        // z. Moving the player therefore carries both, and a grabbed item is held at Hold.
        var camera = New("PlayerCamera", 0, 0, "MainCamera", 1.5f, player);
        camera.AddComponent<Camera>();
        var hold = New("Hold", 0, 1, "Untagged", 1.5f, camera);
        foreach (var entranceKey in new[] { Solid("EntranceKeyA", -5, 5), Solid("EntranceKeyB", 5, 5) })
            entranceKey.AddComponent<GetKeyItem>().playerCamera = camera;
        controller.AddComponent<KeyItemFlag>().playerCamera = camera;

        player.AddComponent<CharacterController>();
        player.AddComponent<FirstPersonController>();
        var music = player.AddComponent<BGM_Change>();
        music.outside_bgm = Clip("OutsideMusic");
        music.underground_bgm = Clip("UnderGroundMusic");
        // A source with no clip: BGM_Change fills it in when the player enters a music zone.
        Sound(player, null);
        player.AddComponent<ToGameOver>();
        // FootSteps rides on the player with the FootSound tag. Its sphere's radius is how far
        // steps reach: the tests see 0.5 when walking and 15 when running.
        var steps = New("FootSteps", 0, 0, "FootSound", 0, player);
        steps.AddComponent<SphereCollider>();
        Sound(steps, "Steps");
        steps.AddComponent<FootSound>();
        steps.AddComponent<FootSoundCollider>();

        var interact = camera.AddComponent<Interact>();
        camera.AddComponent<RotateCamera>();
        interact.player = player;
        interact.pos = hold;
        interact.text = New("Message", 0, 0);
        interact.text.AddComponent<Text>();
        interact.slider = New("GateKeySlider", 0, 0);
        // The gate key slider starts full at 100.
        interact.slider.AddComponent<Slider>().value = 100;

        hide.player = player;
        hide.playerCamera = camera;
        // Twelve hide points, A to L. A sits at (0, -4) and the rest in a row at x = -12, z = -12
        // + 2i, so D (i = 3) is at (-12, -6). Each gets a view camera 1 up, tagged MainCamera,
        // stored by reflection in Hide's public field hideA…hideL. GetField gives null for a
        // letter with no such field, and SetValue then throws.
        for (int i = 0; i < 12; i++)
        {
            char letter = (char)('A' + i);
            var spot = i == 0 ? Solid("HidePointA", 0, -4) : Solid("HidePoint" + letter, -12, -12 + 2 * i);
            var view = New("Hide" + letter, spot.transform.position.x, spot.transform.position.z, "MainCamera", 1);
            view.AddComponent<Camera>();
            typeof(Hide).GetField("hide" + letter).SetValue(hide, view);
        }

        var opening = New("StartText", 0, 0);
        opening.AddComponent<Text>();
        opening.AddComponent<StartText>();
        var black = New("FadeBlack", 0, 0);
        black.AddComponent<Image>();
        black.AddComponent<Fade>();
        var white = New("FadeWhite", 0, 0);
        white.AddComponent<Image>();
        white.AddComponent<FadeA>();
        New("Timer", 0, 0).AddComponent<Timer>();
        var sky = New("Sky", 0, 0).AddComponent<SkyBoxRotation>();
        sky.rotateSpeed = 0.05f;
        sky.sky = new Material { name = "Skybox" };
        New("Decal", 2, 3).AddComponent<DecalDestroyer>();

        // Hall: the entrance needs the golden and silver keys and the passcode on the PC.
        Door<Door2R>("EntranceDoor", 0, 6, camera).gameObject.AddComponent<EntranceDoor_Lock>().entrance = GameObject.Find("EntranceDoor");
        Solid("EntranceDoorKeyA", -3, 2);
        Solid("EntranceDoorKeyB", 3, 2);
        Solid("NotePC", -3, -2);
        Solid("Password", 3, -2);
        // Tagged Grab with a Rigidbody so it can be picked up and thrown. Its ParticleSystem is
        // what reaches the Fire, a radius-1 sphere 1.5 up at (-6, 8).
        var extinguisher = Solid("Extinguisher", -6, -1, "Grab");
        extinguisher.AddComponent<Rigidbody>();
        extinguisher.AddComponent<ParticleSystem>();
        extinguisher.AddComponent<ParticleCollision>();
        Solid("Fire", -6, 8, "Untagged", 1, 1.5f).AddComponent<ExtinguishableFire>();

        // East wing: locked doors, their keys, doors that toggle and doors that open as you walk.
        Door<Door2>("BackDoor", 8, 4, camera).gameObject.AddComponent<BackDoor_Lock>().backdoor = GameObject.Find("BackDoor");
        // Built at the origin. KeyItemPlacement moves it onto one of the two spots by the first
        // frame.
        Solid("BackDoorKey", 0, 0).AddComponent<KeyItemPlacement>().pos = new[] { New("KeySpotA", 6, -3), New("KeySpotB", 8, -3) };
        Solid("Garden", 8, 7, "Outside", 0.8f);
        // Each lock finds its door again with GameObject.Find, which returns the first active
        // object of that name, so these door names must not repeat among active objects.
        Door<DoorAR>("ToB1F_Door", 14, 4, camera).gameObject.AddComponent<ToB1FDoor_Lock>().toB1FRoom = GameObject.Find("ToB1F_Door");
        Solid("ToB1FDoorKey", 12, -3);
        Solid("UnderGround", 14, 7, "Untagged", 0.8f);
        Door<DoorAR>("LockedRoom", 18, 4, camera).gameObject.AddComponent<RoomDoor_Lock>().lockedroom = GameObject.Find("LockedRoom");
        Solid("RoomKey", 0, 0).AddComponent<KeyItemPlacementB>().pos = new[] { New("RoomKeySpotA", 16, -3), New("RoomKeySpotB", 18, -3) };
        Door<DoorA>("2FStorageDoor", 22, 4, camera).gameObject.AddComponent<Storage2FDoor_Lock>().storage2Fdoor = GameObject.Find("2FStorageDoor");
        Solid("2FStorageKey", 22, -3);
        // The vase's FallObject stays disabled until the storage door is unlocked.
        Vase("Vase", 24, -7).AddComponent<FallObjectLock>();
        Door<Door3>("StudyDoor", 26, 4, camera);
        Door<DoorSlideA>("SlideDoor", 26, -4, camera);
        Door<IronGrillDoor>("IronGrill", 30, 4, camera);
        Door<Interacted>("Cupboard", 30, -4, camera);
        // These two are tagged Door but not built through Door<T>, so they need no playerCamera
        // field. They react to whoever walks near.
        foreach (var walk in new[] { Solid("HallDoor", 34, 0, "Door"), Solid("AutoDoor", 38, 0, "Door") })
            walk.AddComponent<Animator>();
        GameObject.Find("HallDoor").AddComponent<Door>().player = player;
        GameObject.Find("AutoDoor").AddComponent<AutoDoor>().player = player;
        var trap = Solid("Guillotine", 42, 0);
        trap.AddComponent<Animator>();
        Sound(trap, null);
        trap.AddComponent<Guillotine>().se = Clip("Blade");

        // Outside, south: the lever, the shed's generator, the electric fence and the gate.
        Solid("Lever", 3, -8);
        var generator = Solid("ShedGenerator", 1, -9);
        Sound(generator, "GeneratorHum").Play();
        generator.AddComponent<Generator>();
        // The working lever waits far off at (0, -30). It is moved onto LeverPlace, 0.8 up beside
        // the generator, once the generator is dealt with.
        New("GeneratorLever", 0, -30).AddComponent<Lever>().pos = New("LeverPlace", 1.5f, -9, "Untagged", 0.8f);
        New("ElectricFence", -3, -12).AddComponent<Electricity>();
        Solid("GateKey", 3, -14);
        Solid("Gate", 0, -16, "Door", 1);

        // The basement, past a wall: the pursuer and its patrol points.
        Solid("Wall", 48, 0, "Untagged", 4);
        Vase("VaseB", 57, 6).AddComponent<FallObjectLockB>();
        var enemy = Solid("Yandere-Chan", 60, 0, "Enemy");
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<ThirdPersonCharacter>();
        Sound(enemy, "ChaseMusic");
        enemy.AddComponent<Animator>();
        var pursuer = enemy.AddComponent<EnemyMove>();
        pursuer.target = player.transform;
        pursuer.cameracontroller = controller;
        pursuer.enemyMovePos = new[] { New("PatrolA", 58, 3), New("PatrolB", 58, -3), New("PatrolC", 66, 0) };
    }

    /// <summary>
    /// x and z come first because most objects sit on the ground, and y defaults to 0. The position
    /// is set before the parent, and setting the parent keeps the world position, so all
    /// coordinates are world ones: PlayerCamera ends at (0, 1.5, 0).
    /// </summary>
    static GameObject New(string name, float x, float z, string tag = "Untagged", float y = 0, GameObject parent = null)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        o.transform.parent = parent?.transform;
        return o;
    }

    /// <summary>An object with a sphere collider, so rays and triggers find it.</summary>
    static GameObject Solid(string name, float x, float z, string tag = "Untagged", float radius = 0.5f, float y = 0)
    {
        var o = New(name, x, z, tag, y);
        o.AddComponent<SphereCollider>().radius = radius;
        return o;
    }

    /// <summary>
    /// T must have a public field named playerCamera, set by reflection; otherwise GetField gives
    /// null and SetValue throws. The door is a radius-1 sphere tagged Door with an Animator, and
    /// the script is returned so callers can reach its gameObject to add a lock.
    /// </summary>
    static T Door<T>(string name, float x, float z, GameObject camera) where T : MonoBehaviour, new()
    {
        var door = Solid(name, x, z, "Door", 1);
        door.AddComponent<Animator>();
        var script = door.AddComponent<T>();
        typeof(T).GetField("playerCamera").SetValue(script, camera);
        return script;
    }

    /// <summary>A FallObject that can be grabbed, resting on the Ground beneath it.</summary>
    static GameObject Vase(string name, float x, float z)
    {
        // Each vase gets its own Ground: a radius-20 sphere centred 20.2 down, so its top is at y
        // = -0.2, just under the vase at 0.
        Solid("Ground", x, z, "Ground", 20, -20.2f);
        var vase = Solid(name, x, z, "Grab");
        vase.AddComponent<Rigidbody>();
        vase.AddComponent<FallObject>();
        return vase;
    }

    /// <summary>
    /// Returns the source so callers can Play it at once. A null name leaves it with no clip.
    /// </summary>
    static AudioSource Sound(GameObject o, string clip)
    {
        var source = o.AddComponent<AudioSource>();
        source.clip = clip == null ? null : Clip(clip);
        return source;
    }

    /// <summary>
    /// Each call makes a new clip that carries only its name. The tests check sounds by that name.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };
}
