// Drives the example as a player does: fresh PlayerPrefs, the start, typed commands, and what
// `state` prints, read back by label.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // Saved settings ("key=value ..."), over a menu whose frame-rate check and first game are done.
    public static void Start(string prefs = "", int seed = 1)
    {
        PlayerPrefs.DeleteAll();
        foreach (string pair in ("qtBench=10 qtStart=1 " + prefs).Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
            PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
        Program.Start();
        Do("seed " + seed);
    }

    // The menu of a scene's design and mode, opened by the launch as the saved settings say.
    public static void Menu(string scene, string prefs = "", int seed = 1)
    {
        Start($"DesignLevel={(scene.Contains("_wb") ? 1 : scene.Contains("_color") ? 2 : 0)} Gamplay325D={(scene.EndsWith("_2d") ? 1 : 0)} {prefs}", seed);
        Assert.Equal(scene.Replace("main", "menu"), Get("scene"));
    }

    public static void Game(string scene, string prefs = "", int seed = 1)
    {
        Menu(scene, prefs, seed);
        Do("click startGameX", "frames 30");
        Assert.Equal(scene, Get("scene"));
    }

    public static string Do(params string[] commands) => string.Concat(commands.Select(Program.Run));

    public static Dictionary<string, string> State()
    {
        var state = new Dictionary<string, string>();
        foreach (string line in Program.Run("state").Split('\n').Where(l => l.Contains(": ")))
        {
            string label = line.Substring(0, line.IndexOf(": "));
            state[label] = state.TryGetValue(label, out string before) ? before + "; " + line.Substring(label.Length + 2) : line.Substring(label.Length + 2);
        }
        return state;
    }

    public static string Get(string label) => State().TryGetValue(label, out string value) ? value : null;

    public static string Text(string name) => Get("text " + name).Split('"')[1];

    public static bool Active(string name) => Get("active " + name) == "True";

    public static string Clip(string source) => Get("audio " + source).Split(' ')[1];

    public static bool Playing(string source) => Get("audio " + source).EndsWith("playing True");

    // Volume, then pitch.
    public static float[] Sound(string source) => Numbers(Get("audio " + source));

    public static float Num(string label) => float.Parse(Get(label), CultureInfo.InvariantCulture);

    // The numbers in a line such as "(1, 2.5, 3)" or "RGBA(...)".
    public static float[] Vec(string label) => Numbers(Get(label));

    public static float[] Numbers(string text) => text.Split('(', ')', ',', ':', ' ').Where(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
        .Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
}
