/*
 * Each test spawns one character with StartAs, advances game time with Run, and checks that
 * character's ability through its own component fields and the player's Rigidbody.
 * ClimbTwentyLines is shared by tests that need the map built higher up. It freezes the body so
 * that, in the physics step, neither gravity nor separation moves it while the player is placed at
 * height 20.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AbilityTests : Play
{
    /// <summary>
    /// Looked up again on every access, so it follows the current Player object.
    /// </summary>
    static Rigidbody Body => Player.GetComponent<Rigidbody>();

    [Fact]
    public void RobotJumpButtonTogglesAThrusterThatOverheats()
    {
        StartAs("C_Robot");
        var robot = Player.GetComponent<Robot>();
        Send("GameController", "OnJump");
        Assert.True(robot.on);
        Player.transform.position = new Vector3(-8, 5, 0);
        // Free fall alone would reach about -4.9 after 0.5 s (9.81 × 0.5), so a value between -3
        // and -2 shows the thruster holding back part of gravity.
        Run(0.5f);
        Assert.InRange(Body.velocity.y, -3, -2);
        Assert.True(robot.eff.activeSelf);
        Player.transform.position = new Vector3(0, 0.05f, 0);
        Body.velocity = Vector3.zero;
        // Left resting near the ground, the thruster turns itself off within 2.1 s and shows eff2.
        // The jump press after that leaves it off.
        Run(2.1f);
        Assert.False(robot.on);
        Assert.True(robot.eff2.activeSelf);
        Send("GameController", "OnJump");
        Assert.False(robot.on);
    }

    [Fact]
    public void SpriteFloatsInABubbleOnItsSecondJump()
    {
        StartAs("C_Sprite");
        var sprite = Player.GetComponent<CSprite>();
        Send("GameController", "OnJump");
        Run(0.2f);
        // The second jump comes 0.2 s after the first. The bubble and the loss of gravity last
        // under 1.3 s.
        Send("GameController", "OnJump");
        Assert.True(sprite.bubble.activeSelf);
        Assert.False(Body.useGravity);
        Run(1.3f);
        Assert.False(sprite.bubble.activeSelf);
        Assert.True(Body.useGravity);
    }

    [Fact]
    public void BouncyBallBouncesByItself()
    {
        StartAs("C_BouncyBall");
        int bounces = 0;
        // 100 steps of 0.02 s give 2 s of play.
        for (int i = 0; i < 100; i++)
        {
            Vector3 before = Body.velocity;
            Run(0.02f);
            // A bounce is a step that starts falling or level and ends rising faster than 2.
            if (before.y <= 0 && Body.velocity.y > 2)
            {
                bounces++;
                // A bounce adds half the sideways speed, as a jump does, so rolling on does not run away.
                Assert.InRange(Body.velocity.x, 0, before.x * 1.5f + 0.01f);
                // Resetting sideways speed to 1 keeps each bound at 1 × 1.5 + 0.01 rather than
                // letting it grow from bounce to bounce.
                Body.velocity = new Vector3(1, Body.velocity.y, 0);
            }
        }
        Assert.True(bounces >= 2);
    }

    [Fact]
    public void ChefGrowsStrongerAfterABurger()
    {
        StartAs("C_Chef");
        var burger = Place("burger", Player.transform.position + new Vector3(0, 0.2f, 0));
        Run(0.5f);
        // A destroyed Unity object tests false, so the burger has been eaten.
        Assert.False(burger);
        Assert.Equal(15, Player.GetComponent<PlayerManager>().Accel);
        Run(1);
        Assert.True(Player.transform.localScale.x > 0.6f);
    }

    [Fact]
    public void HeavyKnightsRaisedShieldStopsAJetThenDrops()
    {
        StartAs("C_HeavyKnight");
        var knight = Player.GetComponent<HeavyKnight>();
        Assert.True(knight.Shield);
        Assert.True(knight.shield.activeSelf);
        JetAtPlayer();
        // Up to 400 steps (8 s) while the shield is up. Each step must keep sideways speed under
        // 5, whereas an unshielded jet kick reaches 50.
        for (int i = 0; i < 400 && knight.Shield; i++)
        {
            Run(0.02f);
            Assert.True(Mathf.Abs(Body.velocity.x) < 5);
        }
        Assert.False(knight.Shield);
        Assert.False(knight.shield.activeSelf);
    }

    [Fact]
    public void TeacherResearchMakesPotionsThatChangeHandling()
    {
        StartAs("C_ScienceTeacher");
        var teacher = Player.GetComponent<Teacher>();
        bool researched = false;
        // Up to 1500 steps (30 s) until any potion flag is set. A research child seen at any step
        // counts, even if it is gone later.
        for (int i = 0; i < 1500 && !(teacher.mpotion || teacher.ppotion || teacher.spotion || teacher.lpotion); i++)
        {
            Run(0.02f);
            researched |= Player.transform.Find("research(Clone)") != null;
        }
        Assert.True(researched);
        Assert.NotEqual(3, Player.GetComponent<PlayerManager>().Jump1);
    }

    static Transform Map => Find("Map").transform;

    static void ClimbTwentyLines()
    {
        JumpOntoRisingTap();
        Body.isKinematic = true;
        Player.transform.position = new Vector3(0, 20, 0);
        Run(1);
    }

    [Fact]
    public void HunterFindsChestsOnPlatformsThatDropCoinsOrGrenades()
    {
        StartAs("C_TreasureHunter");
        ClimbTwentyLines();
        var chest = Map.Cast<Transform>().First(t => t.name == "Chest(Clone)");
        Body.isKinematic = false;
        Player.transform.position = chest.position + new Vector3(0, 0.3f, 0);
        Run(0.1f);
        Assert.True(chest.GetComponent<Animation>().isPlaying);
        Run(0.4f);
        // Coins still under a parent are left out, so only loose drops and grenades count.
        var drops = Object.FindObjectsOfType(typeof(Coin)).Cast<Component>().Where(c => c.transform.parent == null)
            .Concat(Object.FindObjectsOfType(typeof(grenade_main)).Cast<Component>());
        Assert.NotEmpty(drops);
        Run(1.6f);
        Assert.False(chest);
    }

    [Fact]
    public void WizardsMagicBecomesAPlatform()
    {
        StartAs("C_Wizard");
        JumpOntoRisingTap();
        Transform made = null;
        for (int i = 0; i < 500 && made == null; i++)
        {
            Run(0.02f);
            // A made platform is a Map child named Tap_ with scale (0.5, 0.2, 0.2). The search
            // runs up to 500 steps (10 s).
            made = Map.Cast<Transform>().FirstOrDefault(t => t.name.StartsWith("Tap_") && t.localScale == new Vector3(0.5f, 0.2f, 0.2f));
        }
        Assert.NotNull(made);
    }
}
