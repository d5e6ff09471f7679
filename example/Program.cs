// The host: does the engine's part for the scripts in src/. Starts at Logo, then reads one command a line:
// wait SECONDS | hold KEY | release KEY | send PATH METHOD [ARG] | place RESOURCE X Y | lang LANGUAGE | show
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the host. Main builds everything through Scenes.Start, then reads standard input one line
/// at a time until input ends or Engine.QuitRequested is set. Each line is split into at most four
/// words and dispatched by Command. Malformed or unknown commands are reported on standard error,
/// and reading continues.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most four parts keeps the remaining spaces in the last word. For
            // example, "send A/B SetText hello world" passes "hello world" as one argument.
            string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Command(words);
        }
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "wait" when words.Length == 2:
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            // The when clause covers both words. Key names parse case-insensitively, so "space"
            // gives KeyCode.Space, and an unknown key name falls through to the default error.
            case "hold" or "release" when words.Length == 2 && Enum.TryParse<KeyCode>(words[1], true, out var key):
                Engine.Hold(key, words[0] == "hold");
                break;
            case "send" when words.Length >= 3:
                // GameObject.Find only returns active objects, so an inactive target is reported
                // as missing.
                var target = GameObject.Find(words[1]);
                if (target == null) Console.Error.WriteLine("no active object at " + words[1]);
                else if (target.GetComponent<Button>() != null && !target.GetComponent<Button>().enabled)
                    Console.Error.WriteLine("the button at " + words[1] + " is off");
                else target.SendMessage(words[2], words.Length < 4 ? null
                    : Number(words[3], out var f) ? f : words[3]);
                break;
            case "place" when words.Length == 4 && Number(words[2], out var x) && Number(words[3], out var y):
                var prefab = Resources.Load(words[1]);
                if (prefab == null) Console.Error.WriteLine("no prefab in Resources named " + words[1]);
                else UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
                break;
            case "lang" when words.Length == 2 && Enum.TryParse<SystemLanguage>(words[1], true, out var language):
                Application.systemLanguage = language;
                break;
            case "show":
                Show();
                break;
            default:
                Console.Error.WriteLine("unknown command: " + string.Join(" ", words));
                break;
        }
    }

    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// Builds a slash path from the root down, for example "UI/End/Height", by recursing through
    /// parents.
    /// </summary>
    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + " at " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
        var player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
            Console.WriteLine("player " + player.GetComponent<PlayerManager>().Name + " at " + player.transform.position
                + " moving " + player.GetComponent<Rigidbody>().velocity);
        // Only enabled Text components are printed, each with its full path.
        foreach (var text in UnityEngine.Object.FindObjectsOfType(typeof(Text)).Cast<Text>())
            if (text.enabled) Console.WriteLine("text " + Path(text.transform) + ": " + text.text);
        Console.WriteLine("prefs " + string.Join(", ", PlayerPrefs.All.Select(p =>
            p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
    }
}
