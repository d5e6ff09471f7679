// The host's character prefabs: a Player-tagged body (PlayerManager, PlayerAudio, Rigidbody, Animator with the four
// jump-state behaviours, a box with its pivot at the feet, "Land" and "Climb" sensors) plus each one's own script
// and what that script holds or spawns. Registered in Resources under their prefab names.
using System;
using UnityEngine;
using static Build;

/// <summary>
/// Builds every playable character prefab. Character gives each one the same body, sounds and
/// sensors, then calls a per-character callback that adds the character's own script and any
/// prefabs that script holds. Register must run after Prefabs.Coin is set, because the chest reads
/// it, and Prefabs.Register calls it last for that reason. Register also sets the shared jump
/// effect before the first Character call, since Character copies that effect into each
/// PlayerManager.
/// </summary>
public static class Characters
{
    /// <summary>
    /// Set at the start of Register and copied into each PlayerManager by Character. A character
    /// built before Register sets it would get a null JumpEff.
    /// </summary>
    static GameObject jumpEff;

    public static GameObject Character(string prefab, string name, Action<GameObject> own = null)
    {
        // The root's 0.35 scale also shrinks every child sensor, since their sizes are in the
        // root's local units.
        var root = Make(prefab, tag: "Player").Scaled(0.35f, 0.35f, 0.35f);
        root.Add<Rigidbody>(r => r.freezeRotation = true);
        // The 1.4-high box centred at 0.7 spans 0 to 1.4 in local units, so the pivot sits at the
        // character's feet.
        root.Box(1, 1.4f, 1, cy: 0.7f);
        root.Add<AudioSource>();
        root.Add<Animator>().behaviours.AddRange(new StateMachineBehaviour[]
            { new JumpAnimation(), new Jump2Animation(), new Jump3Animation(), new ClimbJumpAnimation() });
        root.Add<PlayerAudio>(a =>
        {
            a.Idle = Clip("Idle"); a.Run = Clip("Run"); a.Jump1 = Clip("Jump1"); a.Jump2 = Clip("Jump2"); a.Jump3 = Clip("Jump3");
            a.Climb = Clip("Climb"); a.ClimbJump = Clip("ClimbJump"); a.Land = Clip("Land");
            a.Sub1 = Clip("Sub1"); a.Sub2 = Clip("Sub2"); a.Sub3 = Clip("Sub3");
        });
        root.Add<PlayerManager>(p => { p.Name = name; p.JumpEff = jumpEff; });
        // The Land trigger is centred on the pivot and is 0.2 high, spanning -0.1 to 0.1, so it
        // straddles the feet.
        Make("Land", root).Box(0.8f, 0.2f, 0.8f, trigger: true).Add<LandCheck>();
        // The Climb trigger sits 0.7 up and 0.6 forward. Its box spans 0.2 to 1.2 in height and
        // 0.4 to 0.8 in depth, reaching 0.3 past the body's front face at 0.5.
        Make("Climb", root, 0, 0.7f, 0.6f).Box(0.4f, 1, 0.4f, trigger: true).Add<Climb>();
        // The callback runs before the object is passed to Engine.Prefab, so anything it adds or
        // changes becomes part of the prefab.
        own?.Invoke(root);
        return Engine.Prefab(root, prefab);
    }

    /// <summary>
    /// Each call builds and registers a new Water object. fire, Firefighter and Convict therefore
    /// each hold a separate one.
    /// </summary>
    static GameObject Water() => Engine.Prefab(Make("Water").Add<SphereCollider>(s => { s.isTrigger = true; s.radius = 0.6f; }).gameObject.Add<Waterfoun>().gameObject);

    /// <summary>
    /// Each call builds a fresh empty prefab, so Snowman and Santa each get their own "Snow".
    /// </summary>
    static GameObject Weather(string name) => Engine.Prefab(Make(name));

    public static void Register()
    {
        // Must come before any Character call, because Character copies jumpEff into each
        // PlayerManager.
        jumpEff = Effect("JumpEff");
        Engine.Prefab(Make("fire").Box(0.5f, 0.5f, 0.5f, trigger: true).Add<fire>(f => f.water = Water()).gameObject, "fire");
        // Read once here for the TreasureHunter's chest. Prefabs.Register has already set it
        // before calling this method.
        var coin = Prefabs.Coin;
        Character("C_Ninja", "Ninja", c => c.Add<Ninja>());
        Character("C_NinjaT", "NinjaT", c => c.Add<Ninja>());
        Character("C_Girl", "Girl", c => c.Add<Girl>());
        Character("C_YGirl", "YGirl", c => c.Add<Girl>());
        Character("C_WoodMan", "WoodMan", c => c.Add<WoodMan>(w => w.Rain = Weather("Rain")));
        Character("C_Zombie", "Zombie", c => c.Add<Zombie>());
        Character("C_FZombie", "FZombie", c => c.Add<Zombie>());
        Character("C_Naut", "Naut", c => c.Add<Naut>());
        Character("C_SnowMan", "SnowMan", c => c.Add<Snowman>(s => s.Snow = Weather("Snow")));
        Character("C_SantaClaus", "SantaClaus", c => c.Add<Santa>(s => { s.Snow = Weather("Snow"); s.Carol = Clip("Carol"); }));
        Character("C_BouncyBall", "Bouncy Ball", c => c.Add<BouncyBall>());
        Character("C_Firefighter", "Firefighter", c => c.Add<FireFighter>(f => f.Water = Water()));
        Character("C_CaptainSpacey", "CaptainSpacey", c => c.Add<Spacey>(s => s.pan = Engine.Prefab(Make("pan").Add<SpaceyPan>().gameObject)));
        Character("C_Police", "Police", c =>
        {
            var splash = Make("splash", c).Inactive();
            Make("Siren", c, 0, 1.5f).Add<AudioSource>().gameObject.Add<Siren>();
            c.Add<Cop>(p => p.splash = splash);
        });
        Character("C_Convict", "Convict", c =>
        {
            var splash = Make("splash", c).Inactive();
            c.Add<Convict>(p => { p.Water = Water(); p.splash = splash; });
        });
        // Substring(2) drops the "C_" prefix, so "C_SuperCar" is named "SuperCar" and "C_Jeep" is
        // named "Jeep".
        foreach (var car in new[] { "C_SuperCar", "C_Jeep" })
            Character(car, car.Substring(2), c =>
            {
                c.Add<SuperCar>();
                // The two wheels sit 0.8 apart in depth at the same height, and only the front one
                // has Right set.
                Make("WheelFront", c, 0, 0.3f, 0.4f).Add<rightwheel>(w => w.Right = true);
                Make("WheelBack", c, 0, 0.3f, -0.4f).Add<rightwheel>();
            });
        Character("C_Wizard", "Wizard", c => c.Add<Wizard>(w => w.Magic = Engine.Prefab(Make("Magic").Add<AudioSource>().gameObject.Add<MazicStatic>().gameObject)));
        Character("C_Pirate", "Pirate", c => c.Add<Pirate>(p => p.barrel = Engine.Prefab(Make("barrel").Scaled(0.4f, 0.4f, 0.4f)
            .Add<AudioSource>().gameObject.Add<Rigidbody>().gameObject.Box(1, 1, 1).Add<barrel>().gameObject)));
        Character("C_Pumkin", "Pumkin", c => c.Add<Pumkin>());
        Character("C_Robot", "Robot", c =>
        {
            var eff = Make("eff", c).Inactive();
            var eff2 = Make("eff2", c).Inactive();
            c.Add<Robot>(r => { r.eff = eff; r.eff2 = eff2; });
        });
        // Knight adds no script of its own; it only turns on Jump3Active in the PlayerManager that
        // Character already added.
        Character("C_Knight", "Knight", c => c.GetComponent<PlayerManager>().Jump3Active = true);
        Character("C_Soldier", "Soldier", c => c.Add<Soldier>(s => s.granede = Grenade()));
        Character("C_Chef", "Chef", c => c.Add<Chef>());
        Character("C_TreasureHunter", "TreasureHunter", c =>
        {
            // The chest stays a plain object until Hunter's setter passes it to Engine.Prefab, so
            // its Chest script is configured with the coin and a fresh grenade first.
            var chest = Make("Chest").Scaled(0.5f, 0.5f, 0.5f).Box(1, 1, 1).Add<Animation>().gameObject.Add<AudioSource>().gameObject;
            chest.Add<Chest>(h => { h.Coin = coin; h.Grenade = Grenade(); });
            c.Add<Hunter>(h => h.Chest = Engine.Prefab(chest));
        });
        Character("C_ScienceTeacher", "ScienceTeacher", c =>
        {
            var potion = Make("potion").Scaled(0.3f, 0.3f, 0.3f).Add<AudioSource>().gameObject.Add<Rigidbody>().gameObject.Box(1, 1, 1);
            Make("Potion", potion).Add<Renderer>();
            potion.Add<potion>(p => p.ex = Explosion());
            // The potion and the research object become prefabs only after their scripts are
            // configured. The potion carries its own Explosion, and research holds the potion
            // prefab.
            var research = Make("research").Add<AudioSource>().gameObject.Add<research>(r => { r.eff = Effect("ResearchEff"); r.Potion = Engine.Prefab(potion); }).gameObject;
            c.Add<Teacher>(t => { t.research = Engine.Prefab(research); t.Aura = Weather("Aura"); t.Virus = Weather("Virus"); });
            // Overrides the 0.35 scale that Character set on the root, so the body box and sensors
            // shrink with it.
            c.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        });
        Character("C_SoccerBall", "SoccerBall", c =>
        {
            // A ball's pivot is its centre, 0.2 above the ground it rests on.
            var ball = c.GetComponent<BoxCollider>();
            ball.center = Vector3.zero;
            // Half of 1.14 is 0.57 local units, which at the root scale of 0.35 is about 0.2 world
            // units, the ground gap stated above.
            ball.size = Vector3.one * 1.14f;
            // Moves the Land trigger from the pivot down to the ball's bottom face, so it still
            // straddles the point of contact.
            c.transform.Find("Land").localPosition = new Vector3(0, -0.57f, 0);
            Make("SoccerBall", c).Add<SoccerBall>();
        });
        // PaperMan gets only the shared body, with no script of its own.
        Character("C_PaperMan", "PaperMan");
        Character("C_HeavyKnight", "HeavyKnight", c =>
        {
            var shield = Make("shield", c, 0, 0.7f, 0.6f).Inactive();
            shield.Add<shield>();
            c.Add<HeavyKnight>(h => h.shield = shield);
        });
        Character("C_Sprite", "Sprite", c =>
        {
            var bubble = Make("bubble", c, 0, 0.7f).Inactive();
            bubble.Add<AudioSource>();
            c.Add<CSprite>(s => s.bubble = bubble);
        });
        // Each entry is "prefab:name", split on the colon. For example, "C_Flea:Flea" builds
        // prefab C_Flea named Flea. These characters get only the shared body.
        foreach (var plain in new[] { "C_Rumbo:Rumbo", "C_Flea:Flea", "C_Cat:Cat", "C_BlackCat:BlackCat", "C_Husky:Husky", "C_Dog:Dog", "C_StickyMan:StickyMan" })
            Character(plain.Split(':')[0], plain.Split(':')[1]);
    }

    /// <summary>
    /// Each call builds a new explosion with a 1.25-radius trigger sphere, so every grenade and the
    /// potion hold their own.
    /// </summary>
    static GameObject Explosion() =>
        Engine.Prefab(Make("ex").Add<AudioSource>().gameObject.Add<SphereCollider>(s => { s.isTrigger = true; s.radius = 1.25f; }).gameObject.Add<grenade>().gameObject);

    /// <summary>
    /// Each call builds a new grenade holding a new Explosion. The Soldier and the TreasureHunter's
    /// chest therefore get separate ones.
    /// </summary>
    static GameObject Grenade() => Engine.Prefab(Make("granede").Scaled(0.3f, 0.3f, 0.3f).Add<AudioSource>().gameObject.Add<Rigidbody>().gameObject
        .Add<SphereCollider>(s => s.radius = 0.5f).gameObject.Add<grenade_main>(g => g.ex = Explosion()).gameObject);
}
