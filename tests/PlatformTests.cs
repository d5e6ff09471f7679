/*
 * Drops prefabs from the Manager into the running Main scene and checks how platforms and coins
 * behave: breakable taps losing lives while stood on, random taps settling on one kind, sliders
 * wrapping, overlapping placements being thinned out, and coins paying gold. Each test first steps
 * 1.5 s so the tagged Manager exists, then places objects with Place and moves the player with
 * DropPlayerOn.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : Play
{
    static GameObject Place(GameObject prefab, float x, float y) =>
        (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    static void DropPlayerOn(float x, float y)
    {
        Player.transform.position = new Vector3(x, y, 0);
        // Zeroing velocity makes the drop start from rest, so landing timing does not depend on
        // motion left over from before the teleport.
        Player.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    [Fact]
    public void BreakableTapLosesALifeEachDelayWhileStoodOnThenGoes()
    {
        Run(1.5f);
        var tap = Place(Tagged<GameManager>("Manager").Tap, -8, 0);
        // With destroycount 2 and a 0.4 s delay, 0.6 s after landing one life is gone (2 to 1),
        // and the next 0.4 s takes the last, so the object is destroyed.
        tap.GetComponent<Tap>().destroycount = 2;
        tap.GetComponent<Tap>().tapdelaytime = 0.4f;
        Run(0.2f);
        DropPlayerOn(-8, 0.6f);
        Run(0.6f);
        Assert.True(tap.GetComponent<Tap>().tap);
        Assert.Equal(1, tap.GetComponent<Tap>().destroycount);
        Color32 emission = tap.GetComponent<Renderer>().material.GetColor("_Emission");
        Assert.Equal(255, emission.r);
        Assert.InRange(emission.g, 101, 124);
        Run(0.4f);
        // A destroyed Unity object converts to false, so this checks that the tap is gone.
        Assert.False(tap);
    }

    [Fact]
    public void RandomTapBecomesOneKindAtFirstLanding()
    {
        Run(1.5f);
        var random = Place(Tagged<GameManager>("Manager").Tap_Random, -8, 0);
        Run(0.2f);
        Assert.Equal("Tap_Random", random.tag);
        DropPlayerOn(-8, 0.6f);
        Run(0.5f);
        var kinds = new Behaviour[] { random.GetComponent<Tap>(), random.GetComponent<Tap_Move>(), random.GetComponent<Tap_Slide>(), random.GetComponent<Tap_Static>() };
        var chosen = Assert.Single(kinds, k => k.enabled);
        // Before landing the tag is Tap_Random; afterwards exactly one of the four behaviours is
        // enabled and the tag equals its type name.
        Assert.Equal(chosen.GetType().Name, random.tag);
    }

    [Fact]
    public void SliderWrapsAndANewPlatformOverlappingAnotherIsDropped()
    {
        Run(1.5f);
        var manager = Tagged<GameManager>("Manager");
        var slider = Place(manager.Tap_Slide, 19.99f, 5);
        slider.GetComponent<Tap_Slide>().Speed = 1;
        Run(0.1f);
        // The slider starts 0.01 from the +20 edge at speed 1, so only a wrap to the other edge
        // can put it below -19.9 within 0.1 s; flipping Right must send it back across.
        Assert.True(slider.transform.position.x < -19.9f);
        slider.GetComponent<Tap_Slide>().Right = true;
        Run(0.1f);
        Assert.True(slider.transform.position.x > 19.9f);

        var first = Place(manager.Tap_Static, -8, 3);
        var second = Place(manager.Tap_Static, -8.2f, 3.1f);
        Run(0.2f);
        // XOR of the implicit bool conversions means exactly one of the two overlapping platforms
        // survives, and the survivor must be solid with no Rigidbody.
        Assert.True(first ^ second);
        var survivor = first ? first : second;
        Assert.False(survivor.GetComponent<BoxCollider>().isTrigger);
        Assert.Null(survivor.GetComponent<Rigidbody>());
    }

    [Fact]
    public void ALargestPlatformKeepsItsCoinHalfAUnitAbove()
    {
        Run(1.5f);
        var manager = Tagged<GameManager>("Manager");
        var tap = Place(manager.Tap_Static, -8, 3);
        tap.transform.localScale = new Vector3(1.95f, 1.95f / 2.3f, 0.35f);
        Place(manager.Coin, -8, 3.5f);
        Run(0.3f);
        // A coin half a unit above a platform of this size must not get the platform removed.
        Assert.True(tap);
    }

    [Fact]
    public void CoinPaysOneGoldOnceThenRisesAndGoes()
    {
        Run(1.5f);
        var coin = Place(Tagged<GameManager>("Manager").Coin, Player.transform.position.x, Player.transform.position.y + 0.2f);
        Run(0.1f);
        // Gold starts at 100 (see the title test), so 101 is exactly one coin; the check 0.2 s
        // later proves it is not paid again while the coin rises.
        Assert.Equal(101, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("101", Text("UI_Gold"));
        float y = coin.transform.position.y;
        Run(0.2f);
        Assert.True(coin.transform.position.y > y);
        Assert.Equal(101, PlayerPrefs.GetInt("Gold"));
        Run(0.4f);
        Assert.False(coin);
    }
}
