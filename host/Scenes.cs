// The scenes that Unity would load, built in code: 0 the main menu, 1 the level selection, 2 to 11
// levels 1 to 10. Names, tags and bound fields are the ones the scripts look up; tappable objects
// have a box collider at a screen position, apart from the ground band y = 0 where the truck drives.
using System;
using UnityEngine;

static class Scenes
{
    /// <summary>
    /// Index 0 gives the menu, 1 the selection, and 2 to 11 the ten levels. Index 12 and above
    /// throws, and Execute catches that as an ArgumentException when a tap triggers it.
    /// </summary>
    public static void Build(int level)
    {
        if (level == 0)
            MainMenu();
        else if (level == 1)
            LevelSelection();
        else if (level <= 11)
            Level(level);
        else
            throw new ArgumentException("no scene " + level);
    }

    /// <summary>
    /// Position is set in world coordinates after parenting. These are screen units for menu
    /// objects and ground units for level objects.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z = 0, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
            obj.transform.parent = parent.transform;
        obj.transform.position = new Vector3(x, y, z);
        return obj;
    }

    /// <summary>
    /// The 60 by 40 scale gives every button the same size in screen units around its centre.
    /// </summary>
    static GameObject Button(string name, float x, float y, GameObject parent = null)
    {
        GameObject button = Make(name, x, y, 0, parent);
        button.transform.localScale = new Vector3(60, 40, 1);
        button.AddComponent<BoxCollider>();
        return button;
    }

    /// <summary>
    /// Boxes stand on the ground band, so only x and z are given, and the scale is their size in
    /// ground units.
    /// </summary>
    static GameObject Box(string name, float x, float z, Vector3 size, string tag = "Untagged")
    {
        GameObject box = Make(name, x, 0, z);
        box.tag = tag;
        box.transform.localScale = size;
        box.AddComponent<BoxCollider>();
        return box;
    }

    static GameObject CameraObject(string name, string tag = "Untagged")
    {
        // Every camera sits at the centre of an 800x480 screen, whatever screen size the run was
        // started with.
        GameObject camera = Make(name, 400, 240, -10);
        camera.tag = tag;
        camera.AddComponent<Camera>();
        return camera;
    }

    static TextMesh Text(string name, float x, float y, GameObject parent = null)
    {
        return Make(name, x, y, 0, parent).AddComponent<TextMesh>();
    }

    /// <summary>
    /// The object is returned so the call can wrap Make inline. Deactivating a parent after its
    /// children are added hides the children in the hierarchy too.
    /// </summary>
    static GameObject Inactive(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    static void MainMenu()
    {
        GameObject camera = CameraObject("Main Camera", "MainCamera");
        camera.AddComponent<AudioSource>();
        MainMenuScene menu = camera.AddComponent<MainMenuScene>();
        camera.AddComponent<TEST>();
        // z = 10 puts the background behind the buttons at z = 0, and its scale covers the full
        // 800x480.
        menu.backGroundImage = Make("background", 400, 240, 10);
        menu.backGroundImage.transform.localScale = new Vector3(800, 480, 1);
        menu.backGroundImage.AddComponent<SpriteRenderer>();
        menu.backGroundImage.AddComponent<MultiresolutionObject>();
        menu.PlayButton = Button("PlayButton", 400, 240);
        menu.PlayButton.AddComponent<MultiResGameObject>();
        menu.FeedBack = Button("FeedBack", 150, 100);
        menu.MoreApps = Button("MoreApps", 650, 100);
        menu.rateUsDialoge = Make("rateUsDialoge", 400, 360);
        menu.yes = Button("yes", 300, 360, menu.rateUsDialoge);
        menu.No = Button("No", 500, 360, menu.rateUsDialoge);
        // The dialog is deactivated only after yes and No are parented to it, so both start hidden
        // with it.
        Inactive(menu.rateUsDialoge);
        // The clip's name is what PlayOneShot prints, here as "sound click".
        menu.Click = new AudioClip { name = "click" };
    }

    static void LevelSelection()
    {
        GameObject camera = CameraObject("Main Camera", "MainCamera");
        camera.AddComponent<AudioSource>();
        LevelSelectionSceneScript selection = camera.AddComponent<LevelSelectionSceneScript>();
        selection.LevelPictures = new GameObject[10];
        selection.Locks = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Two rows of five: x runs 120, 260, 400, 540, 680, with levels 1 to 5 at y 330 and 6
            // to 10 at y 190. For example, i = 7 (level 8) gives x = 120 + 140 × 2 = 400 and y =
            // 190.
            float x = 120 + 140 * (i % 5), y = i < 5 ? 330 : 190;
            selection.LevelPictures[i] = Button("level" + (i + 1), x, y);
            // Each lock shares its picture's spot but has no collider and starts hidden.
            selection.Locks[i] = Inactive(Make("lock" + (i + 1), x, y));
        }
        selection.Backbutton = Button("Backbutton", 60, 50);
        selection.loading = Inactive(Make("loading", 400, 60));
        selection.sound_touch = new AudioClip { name = "touch" };
    }

    static void Level(int scene)
    {
        // This camera is left untagged, so the camera tagged MainCamera in a level is the
        // following one made below. Two AudioSources are added here.
        GameObject ui = CameraObject("UiCamera");
        ui.AddComponent<AudioSource>();
        ui.AddComponent<AudioSource>();
        GameController game = ui.AddComponent<GameController>();
        game.Hcamera = ui.GetComponent<Camera>();
        GameObject mainCamera = CameraObject("Main Camera", "MainCamera");
        mainCamera.AddComponent<AudioListener>();
        game.smoothfollow = mainCamera.AddComponent<SmoothFollow>();

        game.Pausebutton = Button("Pausebutton", 760, 440);
        game.PauseDialoge = Make("PauseDialoge", 400, 280);
        game.ResumeButton = Button("ResumeButton", 400, 330, game.PauseDialoge);
        game.MainMenu = Button("MainMenu", 300, 250, game.PauseDialoge);
        game.Restart = Button("Restart", 500, 250, game.PauseDialoge);
        Inactive(game.PauseDialoge);
        // z = 1 places the end-of-level dialog just behind the buttons at z = 0.
        game.Gamedialoge = Make("Gamedialoge", 400, 240, 1);
        game.Gamedialoge.AddComponent<SpriteRenderer>();
        game.Nextbutton = Button("Nextbutton", 550, 160, game.Gamedialoge);
        game.RestartGameDailog = Button("RestartGameDailog", 400, 160, game.Gamedialoge);
        game.Mainmenudialog = Button("Mainmenudialog", 250, 160, game.Gamedialoge);
        game.MoneyScore = Text("MoneyScore", 400, 300, game.Gamedialoge);
        game.TimeScore = Text("TimeScore", 400, 270, game.Gamedialoge);
        Inactive(game.Gamedialoge);
        game.liftButton = Button("liftButton", 60, 330);
        game.dropButton = Button("dropButton", 60, 250);
        game.cambutton = Button("cambutton", 60, 170);
        // The side camera is placed in the world, 10 up and 10 back from the origin, and starts
        // inactive.
        game.sideCamera = Inactive(Make("sideCamera", 0, 10, -10));
        game.sideCamera.AddComponent<Camera>();
        game.objectiveDialogue = Make("objectiveDialogue", 400, 120);
        game.okButton = Button("okButton", 400, 100, game.objectiveDialogue);
        game.ThiefEscaped = new Sprite { name = "ThiefEscaped" };
        game.civilianKilled = new Sprite { name = "civilianKilled" };
        game.TouchSound = new AudioClip { name = "touch" };
        game.Fail = new AudioClip { name = "fail" };
        game.Win = new AudioClip { name = "win" };
        Make("Names", 20.9f, 420).AddComponent<SpriteRenderer>();
        Text("TimerDisplay", 400, 460);
        GameObject siren = Button("Siren", 740, 330);
        Lights lights = siren.AddComponent<Lights>();
        lights.light = Make("sirenLight", 740, 330, 0, siren);
        lights.DipperDelay = 0.5f;

        // The truck is a 2 by 2 by 4 box at the origin, longest along z, its starting forward. Its
        // CarController moves it 5 units a second at full drive, so "drive 1" then "wait 1" covers
        // 5 units.
        GameObject loader = Box("loader", 0, 0, new Vector3(2, 2, 4), "Finish");
        loader.AddComponent<Rigidbody>();
        loader.AddComponent<CarController>();
        loader.AddComponent<Rotation>();
        loader.AddComponent<Animation>();
        garbageCollection collection = loader.AddComponent<garbageCollection>();
        // The holder and the other children below are placed in world coordinates relative to the
        // truck at the origin: holder 1 up, plough 2.5 ahead, and wheel 1 ahead and half a unit
        // down.
        collection.Parent = Make("holder", 0, 1, 0, loader).transform;
        collection.camButton = game.cambutton;
        collection.liftButton = game.liftButton;
        // The plough has a tag but no collider, so contacts never reach it.
        Make("plough", 0, 0, 2.5f, loader).tag = "ploughtruck";
        GameObject wheel = Make("wheel", 0, -0.5f, 1, loader);
        wheel.transform.localScale = new Vector3(0.5f, 0.5f, 0.25f);
        // The camera follows the truck from the first LateUpdate.
        game.smoothfollow.target = loader.transform;

        // The garbage sits 10 units straight ahead of the truck and, having a rigidbody that is
        // not kinematic, can be pushed by a moving box it overlaps.
        GameObject garbage = Box("garbage", 0, 10, new Vector3(1, 1, 1), "garbage");
        garbage.AddComponent<Rigidbody>();
        GameObject heap = Box("snow heap", 0, 25, new Vector3(6, 2, 2));
        heap.AddComponent<Rigidbody>();
        // The heap's WheelCollider is the one added here onto the truck's wheel child, not a
        // component of the heap itself.
        heap.AddComponent<SnowHeap>().Wheelcol = wheel.AddComponent<WheelCollider>();
        distanceActivateBar bar = loader.AddComponent<distanceActivateBar>();
        bar.heap = heap.transform;
        // The bars sit above the heap at z = 25 and start hidden.
        bar.Bars = Inactive(Make("bars", 0, 3, 25));
        // The drop zone lies 15 units behind the start. As a trigger it raises OnTriggerEnter
        // rather than OnCollisionEnter.
        Box("garbage area", 0, -15, new Vector3(8, 4, 4), "Finish").GetComponent<BoxCollider>().isTrigger = true;
        // The arrow floats 4 above the start and turns toward the garbage each frame.
        Make("errow", 0, 4, 0).AddComponent<lookat>().target = garbage.transform;

        HurdleManager hurdles = Make("HurdleManager", 0, 0).AddComponent<HurdleManager>();
        hurdles.Hurdles = new Hurdle[3];
        for (int i = 0; i < 3; i++)
        {
            // The hurdles stand at x = 10, 20 and 30 across the start line. Each is a trigger, so
            // crossing one raises OnTriggerEnter.
            GameObject hurdle = Box("hurdle" + (i + 1), 10 * (i + 1), 0, new Vector3(1, 4, 8));
            hurdle.GetComponent<BoxCollider>().isTrigger = true;
            hurdles.Hurdles[i] = hurdle.AddComponent<Hurdle>();
        }

        // Even level numbers (odd scene indexes) hand a dumper over with the crane.
        if ((scene - 1) % 2 == 0)
        {
            // The crane has the same Rotation steering as the truck: at full steer, 45 degrees a
            // second over 0.05 s frames is 2.25 degrees a frame, so a quarter turn takes 40
            // frames. CraneController looks the dumper up by this exact name.
            GameObject crane = Make("Crane", -20, 0, 0);
            crane.AddComponent<Rotation>();
            crane.AddComponent<CraneController>();
            GameObject dumper = Make("dumper", -10, 0, 0);
            // Being kinematic keeps the dumper still: its CarController moves only non-kinematic
            // bodies, and contacts push only those.
            dumper.AddComponent<Rigidbody>().isKinematic = true;
            dumper.AddComponent<CarController>();
            game.doLook = true;
        }
    }
}
