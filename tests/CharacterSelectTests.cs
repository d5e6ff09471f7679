/*
 * Drives the character-select scene from the title screen. It checks the scrolling row of owned
 * characters, the saved pick and the return to Main.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterSelectTests : Play
{
    /// <summary>
    /// Names of the row's children in their order.
    /// </summary>
    static string[] Row => Find("Row").transform.Cast<Transform>().Select(t => t.name).ToArray();

    [Fact]
    public void RowScrollsOwnedCharactersAndSelectedOneSpawnsInMain()
    {
        Run(1);
        // Five owned characters, separated by colons.
        PlayerPrefs.SetString("MyCharacter", "C_Ninja:C_Girl:C_Robot:C_Knight:C_Chef");
        Send("Character", "OnClick");
        Run(0.2f);
        Assert.Equal("Main", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Character", Application.loadedLevelName);
        Assert.Equal(new[] { "C_Ninja(Clone)", "C_Girl(Clone)" }, Row);
        Assert.Equal("5 / 37  Total", Text("CharCount"));
        Run(0.5f);
        Assert.Equal("Ninja", Text("Pick_Name"));

        Send("Row", "Left");
        // Two Left messages in one frame move the pick only one step, from Ninja to Girl.
        Send("Row", "Left");
        Run(0.5f);
        Assert.Equal("C_Girl", PlayerPrefs.GetString("Player"));
        Assert.Equal("Girl", Text("Pick_Name"));
        Assert.Contains("C_Robot(Clone)", Row);
        Send("Row", "Left");
        Run(0.5f);
        Send("Row", "Left");
        // Girl to Robot to Knight. Ninja has by now scrolled out of the row.
        Run(0.6f);
        Assert.Equal("Knight", Text("Pick_Name"));
        Assert.DoesNotContain("C_Ninja(Clone)", Row);
        Send("Row", "Right");
        Run(0.5f);
        Assert.Equal("C_Robot", PlayerPrefs.GetString("Player"));
        // No character may appear twice in the row after scrolling back.
        Assert.Equal(Row.Distinct(), Row);

        Send("Row", "Select");
        Run(0.4f);
        Assert.Equal("Main", Application.loadedLevelName);
        Run(0.1f);
        Assert.Equal("C_Robot(Clone)", Player.name);

        Send("Character", "OnClick");
        Run(0.5f);
        Send("back", "onClick");
        Run(0.1f);
        Assert.Equal("Main", Application.loadedLevelName);
    }
}
