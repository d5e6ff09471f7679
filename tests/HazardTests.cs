/*
 * Checks how wind, jets, cops, barrels, grenades, fire and water move the player. Each test sets
 * up a round, places or tunes a hazard near Feet, runs short steps and reads Body's velocity.
 * HostPlacesAResourcesPrefabAndNamesAnUnknownOne drives the same prefabs through a Host script
 * instead.
 */
using UnityEngine;
using Xunit;

public class HazardTests : Play
{
    static Rigidbody Body => Player.GetComponent<Rigidbody>();
    static Vector3 Feet => Player.transform.position;

    [Fact]
    public void WindPushesEveryFifthOfASecondAndChangesSide()
    {
        StartRound();
        JumpOntoRisingTap();
        var wind = Tagged<Wind>("Wind");
        // Wind is moved to the player's height so its push reaches the body.
        wind.transform.position = new Vector3(wind.transform.position.x, Feet.y, 0);
        float least = 0, most = 0;
        for (int i = 0; i < 350; i++)
        {
            Run(0.02f);
            // Left push is sought in the first 2 s and right push after 5.4 s.
            if (i < 100) least = System.Math.Min(least, Body.velocity.x);
            if (i > 270) most = System.Math.Max(most, Body.velocity.x);
        }
        Assert.True(least < -0.3f && most > 0.3f);
    }

    [Fact]
    public void WindRestsLessTheHigherThePlayer()
    {
        StartRound();
        JumpOntoRisingTap();
        Body.isKinematic = true;
        Player.transform.position = new Vector3(0, 50, 0);
        Run(5);
        var wind = Tagged<Wind>("Wind");
        // Zeroing both timers starts a new cycle at once. The rest it then picks for height 50 is
        // 4 s, to 2 decimals.
        wind.MoveTime = wind.MoveDelayTime = 0;
        Run(0.02f);
        Assert.Equal(4, wind.MoveDelayTime, 2);
    }

    [Fact]
    public void JetLeavesATrailAndKicksThePlayerAlongItsReturn()
    {
        StartRound();
        Object.Instantiate(Tagged<GameManager>("Manager").Jet);
        Run(2.5f);
        Assert.NotEmpty(Object.FindObjectsOfType(typeof(JetCloudElement)));
        var jet = JetAtPlayer();
        float kick = 0;
        // Up to 400 steps (8 s), until sideways speed reaches 20. The kick must then be 50 toward
        // the jet's Right side, to whole units.
        for (int i = 0; i < 400 && Mathf.Abs(kick) < 20; i++)
        {
            Run(0.02f);
            kick = Body.velocity.x;
        }
        Assert.Equal(jet.Right ? 50 : -50, kick, 0);
    }

    [Fact]
    public void WalkingCopKnocksBack()
    {
        StartRound();
        var cop = Place("Ai_Cop", Feet + new Vector3(-0.7f, 0.05f, 0));
        // The cop is 0.7 to the left of the player and faces right, yet the knock sends the player
        // left below -20.
        cop.GetComponent<Ai_Cop>().Right = true;
        for (int i = 0; i < 100 && Body.velocity.x > -20; i++) Run(0.02f);
        Assert.True(Body.velocity.x < -20);
    }

    [Fact]
    public void BarrelsAndGrenadesPush()
    {
        StartRound();
        // Barrel and grenade prefabs are taken from the Pirate and Soldier characters in
        // Resources.
        var barrel = ((GameObject)Resources.Load("C_Pirate")).GetComponent<Pirate>().barrel;
        Object.Instantiate(barrel, Feet + new Vector3(0.25f, 0.2f, 0), Quaternion.identity);
        Run(0.04f);
        Assert.True(Body.velocity.x < -0.05f);
        Run(1.5f);

        var grenade = ((GameObject)Resources.Load("C_Soldier")).GetComponent<Soldier>().granede;
        var thrown = (GameObject)Object.Instantiate(grenade, Feet + new Vector3(0.5f, 0.3f, 0), Quaternion.identity);
        // A 0.1 s fuse means the grenade is gone after Run(0.1f), and its push is seen 0.05 s
        // later.
        thrown.GetComponent<grenade_main>().time = 0.1f;
        Run(0.1f);
        Assert.False(thrown);
        Run(0.05f);
        Assert.True(Body.velocity.x < -2);
    }

    [Fact]
    public void HostPlacesAResourcesPrefabAndNamesAnUnknownOne()
    {
        var (_, errors) = Host("wait 1\nplace fire 0 0.2\nplace nothing 0 0\nwait 0.1\n");
        Assert.Equal("no prefab in Resources named nothing", errors.Trim());
        // The known fire prefab still runs and leaves water, while the unknown name gives the only
        // error.
        Assert.NotNull(GameObject.Find("Water(Clone)"));
    }

    [Fact]
    public void FireLeavesWaterThatLiftsThePlayer()
    {
        StartRound();
        var fire = Place("fire", Feet + new Vector3(0, 0.2f, 0));
        Run(0.1f);
        var water = GameObject.Find("Water(Clone)");
        Assert.NotNull(water);
        Run(1);
        Assert.False(fire);

        Player.transform.position = water.transform.position;
        Body.velocity = Vector3.zero;
        Run(0.2f);
        // Gravity alone adds -1.962 in 0.2 s (9.81 × 0.2), so -1.2 to -0.9 shows the water holding
        // up roughly half.
        Assert.InRange(Body.velocity.y, -1.2f, -0.9f);
    }
}
