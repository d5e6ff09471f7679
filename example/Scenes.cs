// The host's four scenes, laid out with the objects, names and tags their scripts look up.
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Registers the four scene builders with Engine and starts the program at Logo. Start registers
/// the prefabs before any builder runs, because Main copies Prefabs' fields and Tutorial loads
/// C_Ninja from Resources. CameraRig, SoundEffecter and Controller are shared: Main and Tutorial
/// both use all three, while Character uses only the camera. Builders that need to reach objects
/// later hold them in locals and hand them to scripts through setters.
/// </summary>
public static class Scenes
{
    /// <summary>A fresh start of the program: prefabs and scenes registered, Logo loaded.</summary>
    public static void Start()
    {
        Engine.Reset();
        // Must come before any scene builder runs, because Main copies Prefabs' fields and
        // Tutorial instantiates the C_Ninja resource.
        Prefabs.Register();
        Engine.AddScene("Logo", LogoScene);
        Engine.AddScene("Main", MainScene);
        Engine.AddScene("Character", CharacterScene);
        Engine.AddScene("Tutorial", TutorialScene);
        Application.LoadLevel("Logo");
        Engine.Step();
    }

    static void LogoScene()
    {
        Make("Logo").Add<Logo>();
        Make("SoundManager", tag: "SoundManager").Add<AudioSource>().gameObject.Add<SoundManager>();
        Make("GooglePlay", tag: "GooglePlay").Add<GooglePlay>();
        // SoundVolume has its own AudioSource and SoundManager, separate from the
        // SoundManager-tagged object above it.
        Make("SoundVolume").Add<AudioSource>().gameObject.Add<SoundManager>().gameObject.Add<SoundVolumeSet>();
    }

    /// <summary>A camera tagged MainCamera with the sky and clouds that the themes tint.</summary>
    static GameObject CameraRig(float y)
    {
        // The camera sits at z -5. Its Background child at local z 10 therefore lies at world z 5,
        // behind the scene at z 0.
        var camera = Make("Camera", null, 0, y, -5, tag: "MainCamera");
        camera.Add<Camera>();
        camera.Add<AudioListener>();
        var background = Make("Background", camera, 0, 0, 10, ui: true);
        Make("Sky", background, ui: true).Add<Image>();
        var clouds = Make("PanelCloud", background, ui: true).Add<UIPackToonyCloudManager>().gameObject;
        // The three clouds sit at x -3, 0 and 3, with y rising 0, 1 and 2.
        for (int i = 0; i < 3; i++) Make("Cloud" + i, clouds, i * 3 - 3, i, ui: true).Add<Image>();
        return camera;
    }

    static GameObject SoundEffecter() => Make("SoundEffecter", tag: "SoundEffecter").Add<AudioSource>().gameObject.Add<SoundEffecter>(s =>
    {
        s.m_ButtonBack = Clip("Back"); s.m_ButtonClick = Clip("Click"); s.m_ButtonNo = Clip("No"); s.m_ButtonPick = Clip("Pick");
        // Up to 16 audio sources are allowed for sound effects.
        s.m_ButtonYes = Clip("Yes"); s.GetCoin = Clip("GetCoin"); s.GameEnd = Clip("GameEnd"); s.m_MaxAudioSource = 16;
    }).gameObject;

    static GameObject Controller()
    {
        var controller = Make("GameController", tag: "GameController", ui: true).Add<PlayerConnecter>().gameObject;
        // Jump and Move both start with a disabled GUIAnim; only Move's JoystickSize has Move set.
        Make("Jump", controller, ui: true).Add<GUIAnim>(a => a.enabled = false).gameObject.Add<ETCButton>().gameObject.Add<JoystickSize>();
        Make("Move", controller, ui: true).Add<GUIAnim>(a => a.enabled = false).gameObject.Add<ETCDPad>().gameObject.Add<JoystickSize>(j => j.Move = true);
        return controller;
    }

    /// <summary>
    /// Adds a Behaviour that starts disabled; used for the GUIAnim and Image components that begin
    /// switched off.
    /// </summary>
    static T Hidden<T>(GameObject go) where T : Behaviour, new() => go.Add<T>(b => b.enabled = false);

    static void MainScene()
    {
        CameraRig(0.8f).Add<FollowPlayer>();
        SoundEffecter();
        Make("Manager", tag: "Manager").Add<GameManager>(g =>
        {
            g.Tap = Prefabs.Tap; g.Tap_Move = Prefabs.TapMove; g.Tap_Static = Prefabs.TapStatic; g.Tap_Slide = Prefabs.TapSlide;
            // Hands GameManager the platform, coin, label and jet prefabs that Prefabs.Register
            // kept.
            g.Tap_Random = Prefabs.TapRandom; g.Coin = Prefabs.Coin; g.Linetext = Prefabs.Linetext; g.Jet = Prefabs.Jet; g.AreaHeight = 1;
        });
        var map = Make("Map", tag: "Map").Add<MapManager>().gameObject;
        // StartLand is 0.5 high centred at -0.25, so its top is at 0 under the player's start.
        // Rising_Tap spans 0 to 0.3 in height, and Falling_Tap spans -1.3 to -1.0.
        Make("StartLand", map, 0, -0.25f).Box(2, 0.5f, 1).Add<StartLand>();
        Make("Rising_Tap", map, 2.25f, 0.15f).Box(2.5f, 0.3f, 1).Add<Renderer>();
        Make("Falling_Tap", map, -2.75f, -1.15f).Box(2.5f, 0.3f, 1).Add<Renderer>();
        Make("Stage", null, 0, -0.25f).Box(2, 0.5f, 1);
        Make("Wind", tag: "Wind").Box(12, 20, 4, trigger: true).Add<Wind>();
        Make("Mold", tag: "Mold").Add<MoldScript>();

        var exit = Make("Exit", ui: true).Add<exitbutton>().gameObject;
        // Back starts inactive. UIScript holds both Exit and Back.
        var back = Make("Back", ui: true).Add<backbutton>().gameObject.Inactive();
        Make("Character", ui: true).Add<CharacterButton>();
        Make("Rank", ui: true).Add<MainRank>();
        var ui = Make("UI", tag: "UI", ui: true);
        ui.Add<UIScript>(u => { u.Exit = exit; u.Back = back; u.MainMusic = Clip("MainMusic"); });
        ui.Add<Shop>(s => s.Eff = Prefabs.ShopEff);
        var home = Make("Home", ui, ui: true);
        Hidden<GUIAnim>(home);
        Make("Back", home, ui: true);
        Make("StartButton", home, ui: true);

        var end = Make("End", ui, tag: "UI_End", ui: true);
        var pick = Make("Pick", end, ui: true).Add<Button>().gameObject.Add<Image>().gameObject.Add<PickButton>().gameObject;
        // Pick gets the gift box prefab, and its label starts at "100".
        pick.Add<Pick>(p => p.box = Prefabs.GiftBox);
        Label("Text", pick, "100");
        var height = Label("Height", end);
        var weekrank = Label("WeekRank", end).Add<WeekRankGet>().gameObject;
        Label("Label", weekrank).Add<Weekrank>();
        Make("Restart", end, ui: true).Add<ReStartButton>();
        Make("Rank", end, ui: true).Add<EndRank>();
        Make("Ad", end, ui: true).Add<GetCoinButton>(g => { g.ad = true; g.pick = Prefabs.RewardAd; });
        Make("Bonus", end, ui: true).Add<GetCoinButton>(g => g.pick = Prefabs.Reward);
        end.Add<EndScript>(e => { e.pick = pick; e.height = height; e.weekrank = weekrank; });
        // Runs after all seven children of End exist, so each one gets a disabled GUIAnim; End
        // itself gets none.
        foreach (Transform child in end.transform) Hidden<GUIAnim>(child.gameObject);

        var controller = Controller();
        var label = Label("UI_Height", tag: "UI_Height");
        Hidden<GUIAnim>(label);
        Label("Unit", label, "m");
        var lines = Make("UI_HeightLine", tag: "UI_HeightLine", ui: true);
        foreach (var arrow in new[] { "UP2", "DOWN2", "UP", "DOWN" })
        {
            var a = Make(arrow, lines, ui: true);
            Hidden<Image>(a);
            Hidden<GUIAnim>(a);
        }
        // Only the UP arrow gets an UpDownChecker.
        lines.transform.Find("UP").gameObject.Add<UpDownChecker>();
        Hidden<GUIAnim>(Label("UI_LastBest", tag: "UI_LastBest"));
        Label("UI_Gold", tag: "UI_Gold").Add<UIGold>();
        var popup = Make("UI_Popup", tag: "UI_Popup", ui: true);
        // Two offers are built: UP with rising true and DOWN with rising false. Each has its own
        // labels, gold image and button.
        foreach (var (offer, rising) in new[] { ("UP", true), ("DOWN", false) })
        {
            var o = Make(offer, popup, ui: true).Add<Image>().gameObject.Add<Button>().gameObject;
            Label("x100", o); Label("Meter", o); Make("Gold", o, ui: true).Add<Image>();
            o.Add<RFStart_Meter>(r => r.rising = rising);
        }
        Make("Music", ui: true).Add<Slider>().gameObject.Add<SilderVolume>(s => s.Music = true);
        Make("Sound", ui: true).Add<Slider>().gameObject.Add<SilderVolume>();
        Make("Size", ui: true).Add<Slider>().gameObject.Add<SliderSize>(s =>
        {
            // Finds the joystick parts by name under the controller that Controller built above.
            s.Move = controller.transform.Find("Move").gameObject;
            s.Jump = controller.transform.Find("Jump").gameObject;
        });
        Make("Title", ui: true).Add<Image>().gameObject.Add<TitleLang_Rising>(t => { t.kor = new Sprite("Title_Kor"); t.eng = new Sprite("Title_Eng"); });
        Label("PlayLabel").Add<Lang>(l => { l.Text = "Play"; l.Text_Kor = "시작"; });
    }

    static void CharacterScene()
    {
        CameraRig(0.8f);
        // Unlike Main, this GameManager is given no prefabs.
        Make("Manager", tag: "Manager").Add<GameManager>();
        Make("Map", tag: "Map").Add<MapManager>();
        Make("Floor", null, 0, -0.25f).Box(100, 0.5f, 2);
        Make("Row").Add<AudioSource>().gameObject.Add<CharPick>(c => { c.move = Clip("Move"); c.select = Clip("Select"); });
        // PickSelect is a trigger at x 0, midway between the walls at -2.25 and 2.25.
        Make("PickSelect", null, 0, 0.5f).Box(0.2f, 1, 2, trigger: true).Add<PickSelect>();
        // The walls take a character resting two slots off, and let one that PickMove loads there at y 1 slide in above them.
        Make("PickWallLeft", null, -2.25f, 0.25f).Box(0.5f, 0.5f, 2, trigger: true).Add<PickWall>();
        // Mirrors the left wall at x 2.25. Both span y 0 to 0.5.
        Make("PickWallRight", null, 2.25f, 0.25f).Box(0.5f, 0.5f, 2, trigger: true).Add<PickWall>();
        Label("Pick_Name", tag: "Pick_Name");
        Label("CharCount").Add<CharCount>();
        Make("back", ui: true).Add<backbutton>();
    }

    static void TutorialScene()
    {
        var player = Resources.Load("C_Ninja") as GameObject;
        // Starts the ninja at x -8.5, turned 180 degrees about the vertical axis.
        var ninja = (GameObject)Object.Instantiate(player, new Vector3(-8.5f, 0, 0), Quaternion.Euler(0, 180, 0));
        // Renaming drops the "(Clone)" suffix that Instantiate gives, so the object carries the
        // prefab's own name.
        ninja.name = "C_Ninja";
        CameraRig(0.8f).Add<FollowTutorial>(f => f.Target = ninja.transform);
        SoundEffecter();
        Controller();
        var wall = Make("UI_Wall", tag: "UI_Wall", ui: true);
        Label("Hint", wall, tag: "T_Text").Add<Lang>(l => { l.Text = "Welcome to the tutorial"; l.Text_Kor = "튜토리얼에 오신 것을 환영합니다"; });
        // The Tutorial trigger sits at x -12, behind the ninja's start.
        Make("Tutorial", null, -12, 1).Box(1.2f, 1, 2, trigger: true).Add<Tutorial>();
        // The ground spans x -11 to 22 with its top at 0. Each step below is 0.2 high and centred
        // between its x values at top minus 0.1; for example, the first step spans x -0.2 to 0.4
        // with its top at 0.6.
        Make("Ground", null, 5.5f, -0.5f).Box(33, 1, 2);
        // Steps up to the hints above the ground, each a jump higher than the last (x from, x to, top).
        foreach (var (from, to, top) in new[] { (-0.2f, 0.4f, 0.6f), (0.4f, 1f, 1.3f), (1f, 1.6f, 2f), (1.6f, 2.2f, 2.7f),
            (2.2f, 2.8f, 3.4f), (2.8f, 3.4f, 4.1f), (19f, 19.6f, 0.5f), (19.6f, 20.2f, 1f), (20.2f, 20.8f, 1.5f), (20.8f, 21.4f, 2f), (10f, 20.2f, 2.5f) })
            Make("Step", null, (from + to) / 2, top - 0.1f).Box(to - from, 0.2f, 1).Add<Renderer>().gameObject.Add<Tap_Static>();
        // The block reaches back under the top step's edge (x 3.4 to 5.6), so walking off that step lands on it.
        Make("Block", null, 4.5f, 2.4f, tag: "Tap").Box(2.2f, 0.2f, 1).Add<Renderer>().gameObject.Add<Tap>();
        // The tutorial slider spans x 11.25 to 12.75 with its top at 1.2.
        Make("Slider", null, 12, 1.1f).Box(1.5f, 0.2f, 1).Add<Renderer>().gameObject.Add<Tap_Slide_Tutorial>();
    }
}
