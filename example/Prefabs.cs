// The host's prefabs: platforms, coin, jet, popups, the gift box, and every character with what its script holds
// or spawns. Art is blank: colliders, sounds and texts are all there is.
using UnityEngine;
using static Build;

/// <summary>
/// Builds the non-character prefabs and keeps the ones that scenes and characters use in public
/// static fields. Register fills them in order: platforms, coin, labels, jets, reward popups,
/// tutorial, gift box, the AI cop, and last the characters, which need Coin. Most platforms share
/// the Platform body. Tap_Random instead carries four platform scripts, each added disabled and
/// handed to its Tap_Random component.
/// </summary>
public static class Prefabs
{
    public static GameObject Tap, TapMove, TapStatic, TapSlide, TapRandom, Coin, Linetext, Jet, GiftBox, ShopEff, Reward, RewardAd;

    // A platform's box is 0.8 high: at the largest scale GameManager makes (1.95, 1.95/2.3, 0.35) its top stays below
    // the coin it puts half a unit above the platform's centre.
    const float Height = 0.8f;

    /// <summary>
    /// keepBody sets two things together. Tap and Tap_Static get a kinematic body with rigidDel
    /// false, while Tap_Move and Tap_Random get a non-kinematic, gravity-free body with rigidDel
    /// true.
    /// </summary>
    static GameObject Platform(string name, string tag, bool keepBody)
    {
        var go = Make(name, tag: tag).Box(1, Height, 1).Add<Renderer>().gameObject;
        // Box always adds a solid collider, so Platform turns it into a trigger here.
        go.GetComponent<BoxCollider>().isTrigger = true;
        go.Add<Rigidbody>(r => { r.useGravity = false; r.isKinematic = !keepBody; r.freezeRotation = true; });
        go.Add<TapColliderChecker>(c => c.rigidDel = keepBody);
        return go;
    }

    static GameObject JetPrefab(string name)
    {
        var jet = Make(name).Box(2, 1, 1).Add<AudioSource>().gameObject;
        var cloud = Make("JetCloud", jet, -1).Add<JetCloud>(c =>
        {
            c.enabled = false;
            c.cloud = Engine.Prefab(Make("Cloud").Add<Renderer>().gameObject.Add<JetCloudElement>().gameObject);
        });
        jet.Add<Jet>(j => { j.cloud = cloud; j.hit = Clip("JetHit"); j.shield = Clip("Shield"); });
        return Engine.Prefab(jet, name);
    }

    static GameObject Popup(bool ad)
    {
        var popup = Make(ad ? "RewardAd" : "Reward", ui: true).Add<AudioSource>().gameObject.Add<GetGoldButton>(g => g.ad = ad).gameObject;
        Label("Text", popup);
        return Engine.Prefab(popup);
    }

    public static void Register()
    {
        Tap = Engine.Prefab(Platform("Tap", "Tap", false).Add<Tap>().gameObject);
        TapMove = Engine.Prefab(Platform("Tap_Move", "Tap_Move", true).Add<Tap_Move>().gameObject, "Tap_Move");
        TapStatic = Engine.Prefab(Platform("Tap_Static", "Tap_Static", false).Add<Tap_Static>().gameObject, "Tap_Static");
        // Built without Platform, so Tap_Slide keeps a solid box and has no Rigidbody or
        // TapColliderChecker.
        TapSlide = Engine.Prefab(Make("Tap_Slide", tag: "Tap_Slide").Box(1, Height, 1).Add<Renderer>().gameObject.Add<Tap_Slide>().gameObject);
        // Kept as a plain object while its components are added, and passed to Engine.Prefab only
        // once they are all on it.
        TapRandom = Platform("Tap_Random", "Tap_Random", true);
        TapRandom.Add<AudioSource>();
        TapRandom.Add<Tap_Random>(r =>
        {
            // Each platform script is added disabled to this same object, and the setter stores it
            // on Tap_Random.
            r.tap = TapRandom.Add<Tap>(t => t.enabled = false);
            r.tap_move = TapRandom.Add<Tap_Move>(t => t.enabled = false);
            r.tap_slide = TapRandom.Add<Tap_Slide>(t => t.enabled = false);
            r.tap_static = TapRandom.Add<Tap_Static>(t => t.enabled = false);
        });
        Engine.Prefab(TapRandom);
        Coin = Engine.Prefab(Make("Coin", tag: "Coin").Scaled(0.5f, 0.5f, 0.5f).Add<AudioSource>().gameObject
            .Add<SphereCollider>(s => { s.isTrigger = true; s.radius = 0.25f; }).gameObject.Add<Coin>().gameObject);
        Linetext = Engine.Prefab(Label("Linetext").Add<MeterScript>().gameObject);
        Jet = JetPrefab("Jet");
        // UFO is registered under its own name but is not kept in a field.
        JetPrefab("UFO");
        Engine.Prefab(Label("Score").Add<ScoreScript>().gameObject, "Score");
        Engine.Prefab(Label("Text", tag: "T_Text").Add<Lang>().gameObject, "Text");
        Reward = Popup(false);
        RewardAd = Popup(true);

        var tutorial = Make("Tutorial", ui: true);
        Make("Pass", tutorial, ui: true).Add<Main_Tutorial_Popup>();
        Make("Tuto", tutorial, ui: true).Add<Main_Tutorial_Popup>();
        Label("Title", tutorial).Add<Lang>(l => { l.Text = "Tutorial?"; l.Text_Kor = "튜토리얼?"; });
        Engine.Prefab(tutorial, "Tutorial");

        var box = Make("GiftBox").Scaled(0.5f, 0.5f, 0.5f).Add<AudioSource>().gameObject.Add<Rigidbody>(r => r.freezeRotation = true).gameObject.Box(1, 1, 1);
        var broken = Make("Broken").Add<DestroyObject>(d => { d.delay = 2; d.destroyChildren = true; d.pushChildAmount = 50; d.destroySound = Clip("Break"); }).gameObject;
        // Integer division places the four pieces at the corners of a unit square at height 0.5.
        // For i = 0, 1, 2, 3, x is -0.5, 0.5, -0.5, 0.5 and z is -0.5, -0.5, 0.5, 0.5.
        for (int i = 0; i < 4; i++) Make("Piece", broken, i % 2 - 0.5f, 0.5f, i / 2 - 0.5f).Add<Rigidbody>();
        // The broken pieces become a prefab inside the setter, after all four are parented, so the
        // prefab includes them.
        box.Add<GiftBox>(g => { g.broken = Engine.Prefab(broken); g.eff = Effect("BoxEff"); g.land = Clip("Land"); g.begin = Clip("Begin"); });
        GiftBox = Engine.Prefab(box);
        ShopEff = Effect("Eff");
        Engine.Prefab(Make("TryAgain", tag: "UI_TryAgain", ui: true), "TryAgain");
        Engine.Prefab(Make("PickEnd", ui: true).Add<PickEnd>().gameObject, "PickEnd");
        Engine.Prefab(Make("burger").Scaled(0.3f, 0.3f, 0.3f).Add<AudioSource>().gameObject.Box(1, 1, 1).Add<burger>().gameObject, "burger");
        // The AI cop copies a character's scale and body box but has no PlayerManager or Climb
        // sensor, and it is tagged AI_Cop instead of Player.
        var cop = Make("AI_Cop", tag: "AI_Cop").Scaled(0.35f, 0.35f, 0.35f).Add<Rigidbody>(r => r.freezeRotation = true).gameObject
            .Box(1, 1.4f, 1, cy: 0.7f).Add<Animator>().gameObject.Add<Ai_Cop>(c => c.hit = Clip("CopHit")).gameObject;
        Make("Land", cop).Box(0.8f, 0.2f, 0.8f, trigger: true).Add<LandCheck>();
        Engine.Prefab(cop, "Ai_Cop");
        // Runs last because Characters.Register reads Coin, which is set above.
        Characters.Register();
    }
}
