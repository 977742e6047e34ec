// The start: plays the engine's part for the game's scripts. It loads the scene "load", runs frames
// until the menu is up, then takes typed commands, one a line, and echoes each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Start runs first, so every command acts on the menu scene. Each input line is echoed with
    /// "&gt; " before what its command prints, which is either empty or ends in a newline. The loop
    /// ends when standard input ends.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Run(line));
        }
    }

    /// <summary>
    /// Engine.Reset clears all objects and time, so a second call starts over rather than adding to
    /// the first run.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        // Removing Build before adding it keeps exactly one subscription even when Start runs more
        // than once; two subscriptions would build each scene twice.
        SceneManager.sceneLoaded -= Scenes.Build;
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene("load");
        // This allows at most ten frames for the "load" scene to hand over to a menu scene, then
        // goes on whatever scene is active. Engine.RunFrame loads a pending scene only at the end
        // of a frame, so the extra frame after the loop is the first one the menu's scripts run
        // in: their Start, then Update.
        for (int i = 0; i < 10 && !SceneManager.GetActiveScene().name.StartsWith("menu"); i++)
            Engine.RunFrame();
        Engine.RunFrame();
    }

    // Carries out one command and returns what it prints.
    public static string Run(string line)
    {
        // Empty entries are dropped, so repeated spaces add no words. An empty or blank line gives
        // no words, FirstOrDefault gives null, no case matches, and it ends as an unknown command.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing argument (words[1] past the end) or a word that is not a number ends up as
        // "unknown command" through the empty catch. Only these two exception types are caught;
        // any other leaves Run.
        try
        {
            switch (words.FirstOrDefault())
            {
                case "frames":
                    // A count of zero or less runs no frame.
                    for (int n = int.Parse(words[1]); n > 0; n--)
                        Engine.RunFrame();
                    return "";
                case "fps":
                    // Turns a rate into seconds per frame: "fps 30" gives 1/30, about 0.0333 s,
                    // and scales Time.deltaTime and the clock from the next frame on.
                    Engine.frameLength = 1f / Number(words[1]);
                    return "";
                case "click":
                    // Gives null both when no object is found by that name and when the object has
                    // no Button. Invoke calls the listeners at once, without running a frame.
                    Button button = GameObject.Find(words[1])?.GetComponent<Button>();
                    if (button == null)
                        return "no active button named " + words[1] + "\n";
                    button.onClick.Invoke();
                    return "";
                // A press lasts one frame, because RunFrame clears the pressed keys at its end.
                // Running that frame here lets the scripts see the press.
                case "tap":
                    return Press(KeyCode.Mouse0);
                // Only "key escape" is a command. Any other key falls through to "unknown
                // command", and "key" with no second word is caught as an index error.
                case "key" when words[1] == "escape":
                    return Press(KeyCode.Escape);
                case "joy":
                    // Only the x of the on-screen joystick is set, and y is set to 0. No frame
                    // runs, so scripts see the new position on the next "frames" command.
                    RectTransform joystick = GameObject.Find("screenJoy")?.GetComponent<RectTransform>();
                    if (joystick == null)
                        return "no active screenJoy\n";
                    joystick.anchoredPosition = new Vector2(Number(words[1]), 0f);
                    return "";
                case "land":
                    return Land();
                case "fall":
                    return Fall();
                case "apppause":
                case "appresume":
                    // apppause sends true and appresume sends false, as the argument of every
                    // running script's OnApplicationPause.
                    Engine.SendToAll("OnApplicationPause", words[0] == "apppause");
                    return "";
                case "screen":
                    // The new width and height keep the current full-screen setting.
                    Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), Screen.fullScreen);
                    return "";
                case "seed":
                    UnityEngine.Random.InitState(int.Parse(words[1]));
                    return "";
                case "state":
                    return State();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
        }
        return "unknown command: " + line + "\n";
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string Press(KeyCode key)
    {
        Engine.Press(key);
        Engine.RunFrame();
        return "";
    }

    /// <summary>
    /// The player is looked up by name on each use, so this is null once no object of that name is
    /// found.
    /// </summary>
    static GameObject Player => GameObject.Find("PlayerBody");

    // Puts the player on top of the newest block, near its start, touching it.
    static string Land()
    {
        Cube_Gen_Cube block = Object.FindObjectsOfType<Cube_Gen_Cube>().LastOrDefault();
        if (block == null || Player == null)
            return "no block to land on\n";
        Transform t = block.transform;
        // The player's centre goes 0.49 above the block's top and 0.5 past its near z face. For
        // the first block at (0, 0, 4.5) with scale (1, 1, 10): y = 0 + 0.5 + 0.49 = 0.99 and z =
        // 4.5 − 5 + 0.5 = 0. That is the player's starting point in Scenes.Build.
        Player.transform.position = new Vector3(t.position.x, t.position.y + t.lossyScale.y / 2f + 0.49f, t.position.z - t.lossyScale.z / 2f + 0.5f);
        return "";
    }

    // Drops the player onto the platform under it: the one nearest to it in z.
    static string Fall()
    {
        // Platforms are found through their colliders and the "platForm" tag. Ties in z distance
        // keep the one found first, because OrderBy is stable.
        GameObject platform = Object.FindObjectsOfType<Collider>().Select(c => c.gameObject).Where(go => go.tag == "platForm")
            .OrderBy(go => Math.Abs(go.transform.position.z - Player.transform.position.z)).FirstOrDefault();
        if (platform == null)
            return "no platform to fall on\n";
        Transform t = platform.transform;
        // The platform's x and the same 0.49-above-the-top height are used, while the player's own
        // z is kept.
        Player.transform.position = new Vector3(t.position.x, t.position.y + t.lossyScale.y / 2f + 0.49f, Player.transform.position.z);
        return "";
    }

    static string State()
    {
        var s = new StringBuilder();
        // Every value goes through the invariant culture, so decimals print with a point in every
        // locale.
        void Line(string label, object value) => s.Append(label).Append(": ").Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\n');
        Line("scene", SceneManager.GetActiveScene().name);
        Line("time", Time.time);
        Line("timeScale", Time.timeScale);
        // The player section is printed only when PlayerBody has a script. It reads the fields
        // SphereFX, matParticle and PlayerCam by name through reflection, so the scene's player
        // script must declare them as public fields.
        MonoBehaviour script = Player?.GetComponent<MonoBehaviour>();
        if (script != null)
        {
            Rigidbody body = Player.GetComponent<Rigidbody>();
            Line("player position", Player.transform.position);
            Line("player heading", Player.transform.rotation.eulerAngles.y);
            Line("player velocity", body.velocity);
            Line("player constraints", body.constraints);
            // Lists every public GameObject field of the player script with its own active flag.
            // This shows which panels the scripts have shown or hidden.
            foreach (FieldInfo field in script.GetType().GetFields())
                if (field.GetValue(script) is GameObject go)
                    Line("active " + go.name, go.activeSelf);
            Renderer sphere = ((GameObject)script.GetType().GetField("SphereFX").GetValue(script)).GetComponent<Renderer>();
            Line("sphere material", sphere.material.name + " " + sphere.material.color);
            Line("sphere rotation", sphere.transform.localEulerAngles);
            Line("particles colour", ((Material)script.GetType().GetField("matParticle").GetValue(script)).color);
            GameObject cam = (GameObject)script.GetType().GetField("PlayerCam").GetValue(script);
            Camera camera = cam.GetComponent<Camera>();
            Line("camera rect", camera.pixelRect);
            Line("camera rendering path", camera.renderingPath);
            Line("camera msaa", camera.allowMSAA);
            // "none" is printed when the camera has no NoiseAndGrain. Scenes.Build adds one only
            // in "_wb" scenes.
            Line("grain tiling", cam.GetComponent<NoiseAndGrain>()?.monochromeTiling.ToString() ?? "none");
        }
        foreach (Text text in Object.FindObjectsOfType<Text>())
            Line("text " + text.name, "\"" + text.text + "\" alpha " + text.color.a.ToString("0.###", CultureInfo.InvariantCulture));
        foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
            Line("audio " + source.name, FormattableString.Invariant(
                $"clip {source.clip?.name ?? "none"} volume {source.volume:0.###} pitch {source.pitch:0.###} playing {source.isPlaying}"));
        Cube_Gen_Cube[] blocks = Object.FindObjectsOfType<Cube_Gen_Cube>();
        Line("blocks", blocks.Length);
        if (blocks.Length > 0)
        {
            // The last element of the array is reported as the newest block.
            Transform newest = blocks[blocks.Length - 1].transform;
            Line("newest block position", newest.position);
            Line("newest block scale", newest.localScale);
            Line("newest block rotation", newest.rotation.eulerAngles);
            Line("newest block mass", newest.GetComponent<Rigidbody>().mass);
            Line("newest block angular velocity", newest.GetComponent<Rigidbody>().angularVelocity);
            Line("newest block colour", newest.GetComponent<Renderer>().material.color);
            // Enumerating a Transform walks its direct children; only those named "Cube" are
            // counted as chunks.
            Line("newest block chunks", newest.Cast<Transform>().Count(child => child.name == "Cube"));
        }
        Debris_Adfarce[] debris = Object.FindObjectsOfType<Debris_Adfarce>();
        Line("debris", debris.Length);
        if (debris.Length > 0)
            Line("newest debris velocity", debris[debris.Length - 1].GetComponent<Rigidbody>().velocity);
        Gen_Z_Project_2X[] sections = Object.FindObjectsOfType<Gen_Z_Project_2X>();
        Line("sections", sections.Length);
        if (sections.Length > 0)
        {
            Line("newest section position", sections[sections.Length - 1].transform.position);
            Line("newest section rotation", sections[sections.Length - 1].transform.rotation.eulerAngles);
        }
        Gen_Z_In_3[] clusters = Object.FindObjectsOfType<Gen_Z_In_3>();
        Line("clusters", clusters.Length);
        if (clusters.Length > 0)
            Line("newest cluster vertices", clusters[clusters.Length - 1].GetComponent<MeshFilter>().mesh.vertices.Length);
        foreach (Grid_Forward grid in Object.FindObjectsOfType<Grid_Forward>())
            Line("grid z", grid.transform.position.z);
        foreach (FieldInfo field in typeof(GlVAR).GetFields())
            Line("GlVAR " + field.Name, field.GetValue(null));
        foreach (var pref in PlayerPrefs.All)
            Line("pref " + pref.Key, pref.Value);
        foreach (string sent in Analytics.events)
            Line("analytics", sent);
        Line("screen", Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : " windowed"));
        Line("anti-aliasing", QualitySettings.antiAliasing);
        Line("skybox colour", RenderSettings.skybox.color);
        Line("fog colour", RenderSettings.fogColor);
        return s.ToString();
    }
}
