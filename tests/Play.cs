// Test helper: each test is a fresh start of the host (PlayerPrefs cleared), stepped through the engine stand-in's
// frame loop; a test fails if any script threw along the way.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    static readonly string folder = Directory.CreateTempSubdirectory("game-tests").FullName;

    protected Play()
    {
        Directory.SetCurrentDirectory(folder);
        File.Delete(PlayerPrefs.FileName);
        Scenes.Start();
        UnityEngine.Random.InitState(1);
    }

    public void Dispose() => Assert.Empty(Engine.Errors);

    /// <summary>The host program fed these typed commands: what it prints, and what it reports on standard error.</summary>
    protected static (string output, string errors) Host(string commands)
    {
        var (output, errors) = (new StringWriter(), new StringWriter());
        var (oldIn, oldOut, oldError) = (Console.In, Console.Out, Console.Error);
        Console.SetIn(new StringReader(commands));
        Console.SetOut(output);
        Console.SetError(errors);
        try { Program.Main(); }
        finally { Console.SetIn(oldIn); Console.SetOut(oldOut); Console.SetError(oldError); }
        return (output.ToString(), errors.ToString());
    }

    protected static void Run(float seconds) => Engine.Run(seconds);

    /// <summary>Holds a key down for the given time, then lets it go.</summary>
    protected static void HoldFor(KeyCode key, float seconds)
    {
        Engine.Hold(key, true);
        Run(seconds);
        Engine.Hold(key, false);
    }
    protected static GameObject Find(string path) => GameObject.Find(path);
    protected static void Send(string path, string method, object arg = null) => Find(path).SendMessage(method, arg);
    protected static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    protected static T Tagged<T>(string tag) => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
    protected static string Text(string path) => Find(path).GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>Logo with the given character saved as the player, then Main with the round started.</summary>
    protected static void StartAs(string character)
    {
        Run(0.1f);
        PlayerPrefs.SetString("Player", character);
        Run(0.5f);
        StartRound();
    }

    protected static GameObject Place(string resource, Vector3 at) => (GameObject)UnityEngine.Object.Instantiate(Resources.Load(resource), at, Quaternion.identity);

    /// <summary>A jet from the Manager's prefab, sent back along the player's height so its return leg meets them.</summary>
    protected static Jet JetAtPlayer()
    {
        var jet = ((GameObject)UnityEngine.Object.Instantiate(Tagged<GameManager>("Manager").Jet)).GetComponent<Jet>();
        Run(0.02f);
        jet.y = jet.yy = Player.transform.position.y + 0.25f;
        jet.transform.position = new Vector3(jet.Right ? -30 : 30, jet.y, 1);
        return jet;
    }

    /// <summary>Logo, then Main with the round started and the controls up.</summary>
    protected static void StartRound()
    {
        Run(2);
        Send("UI", "StartButton");
        Run(1);
    }

    /// <summary>From the start ground, a run up onto Rising_Tap.</summary>
    protected static void JumpOntoRisingTap()
    {
        Engine.Hold(KeyCode.D, true);
        Run(0.2f);
        Send("GameController", "OnJump");
        Run(0.4f);
        Engine.Hold(KeyCode.D, false);
        Run(1);
    }

    /// <summary>Puts the player past the platforms' reach, where the fall ends the round and the end screen comes up.</summary>
    protected static void FallOff()
    {
        Player.transform.position = new Vector3(40, Player.transform.position.y, 0);
        Run(2);
    }
}
