// The engine's part that Unity's scene files play: when a scene loads, builds its objects from the
// game's scripts, with blank placeholders for the art (materials, textures, silent clips).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Object = UnityEngine.Object;

public static class Scenes
{
    // Panels that the scenes start with hidden; the scripts show them.
    static readonly HashSet<string> hidden = new HashSet<string> { "HowGame", "AdsFon", "Donation", "otherMenu", "soundSetings" };

    static GameObject player;

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        string name = scene.name;
        if (name == "load")
        {
            new GameObject("MnGlobLoad").AddComponent<MnGlobLoad>();
            return;
        }
        bool menu = name.StartsWith("menu");
        string design = name.Contains("_wb") ? "_wb" : name.Contains("_color") ? "_color" : "";
        Type script = Type.GetType((menu ? "Menu_Gen_Pl" : "Gen_Z_Player") + design + ", Assembly-CSharp");
        if (script == null)
            return;

        // The player, with the scene's script, which wakes once its fields are filled.
        player = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        player.name = "PlayerBody";
        player.transform.position = new Vector3(0f, 0.99f, 0f);
        player.SetActive(false);
        player.AddComponent<Rigidbody>();
        if (menu)
        {
            AudioSource music = player.AddComponent<AudioSource>();
            music.clip = Clip("menu music", 30f);
            music.volume = 0f;
        }
        Fill(player.AddComponent(script));
        player.SetActive(true);

        // The section (Gen_Z_Project_2X) around the player, with its clusters (Gen_Z_In_3).
        GameObject clusterPart = Prefab("Gen_Z_In_4", false);
        GameObject cluster = Prefab("Gen_Z_In_3", false);
        new GameObject("Particle").transform.parent = cluster.transform;
        Gen_Z_In_3 clusterScript = cluster.AddComponent<Gen_Z_In_3>();
        clusterScript.Gen_Z_In_4 = clusterPart;
        Fill(clusterScript);
        GameObject section = new GameObject("Gen_Z_Project_2X");
        Engine.MakePrefab(section);
        section.AddComponent<Collider>().isTrigger = true;
        section.transform.localScale = new Vector3(200f, 200f, name.EndsWith("_2d") && !menu ? 800f : 1200f);
        Gen_Z_Project_2X sectionScript = section.AddComponent<Gen_Z_Project_2X>();
        sectionScript.GenZIn3 = cluster;
        sectionScript.GenZPrj2 = section;
        if (menu)
        {
            Object.Instantiate(section);
            return;
        }

        // The block (Cube_Gen_Cube) and what it makes: chunks, debris pieces and platforms.
        GameObject block = Prefab("Cube", true);
        block.transform.localScale = new Vector3(1f, 1f, 10f);
        block.AddComponent<Rigidbody>().mass = 5f;
        GameObject inner = Part("inCubeRand", block.transform);
        inner.transform.localScale = new Vector3(0.8f, 0.8f, 0.98f);
        GameObject debris = Prefab("CubeRand3in", true);
        debris.AddComponent<Rigidbody>();
        debris.AddComponent<Debris_Adfarce>();
        GameObject platform = Prefab("platForm", true);
        platform.tag = "platForm";
        platform.GetComponent<Collider>().isTrigger = true;
        Cube_Gen_Cube blockScript = block.AddComponent<Cube_Gen_Cube>();
        blockScript.CubeRand = block;
        blockScript.inCubeRand = inner;
        blockScript.CubeRand2in = Prefab("CubeRand2in", false);
        blockScript.CubeRand3in = debris;
        blockScript.platForm = platform;
        Fill(blockScript);

        // The first block under the player, touching it; the first section; the grid; a fading text.
        Object.Instantiate(block).transform.position = new Vector3(0f, 0f, 4.5f);
        Object.Instantiate(section);
        GameObject grid = new GameObject("grid");
        grid.transform.position = new Vector3(0f, -20f, 100f);
        Grid_Forward follower = grid.AddComponent<Grid_Forward>();
        follower.playerZ = player;
        follower.distanceZ = 100f;
        GameObject fading = new GameObject("fadeText");
        fading.AddComponent<Text>().text = "tap twice to jump";
        fading.AddComponent<MnGlobFX>();
    }

    // Fills each empty public field of a script with what the script reads from it, in a new object
    // named after the field.
    static void Fill(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.GetValue(script) != null)
                continue;
            Type type = field.FieldType;
            object value = null;
            if (type == typeof(Material))
                value = new Material { name = field.Name };
            else if (type == typeof(Texture2D))
                value = new Texture2D(1, 1);
            else if (type == typeof(AudioClip))
                value = Clip(field.Name, 0.3f);
            else if (type == typeof(AudioClip[]))
            {
                // 0 death, 1 landing, 2 jump, 3 click, 4 swapped-cube landing, 5 to 23 tracks.
                AudioClip[] clips = new AudioClip[24];
                for (int i = 0; i < clips.Length; i++)
                    clips[i] = Clip(field.Name + "[" + i + "]", i < 5 ? 0.5f : 5f + i % 3);
                value = clips;
            }
            else if (type == typeof(GameObject))
                value = Thing(field.Name);
            else if (typeof(Component).IsAssignableFrom(type))
                value = new GameObject(field.Name).AddComponent(type);
            field.SetValue(script, value);
        }
    }

    static GameObject Thing(string name)
    {
        if (name == "SphereFX")
            return Part(name, player.transform);
        GameObject go = new GameObject(name);
        if (name.StartsWith("Audio"))
            go.AddComponent<AudioSource>().volume = 0f;
        if (name == "PlayerCam")
        {
            // A little behind and above the player, with a trigger that takes away blocks in its way.
            go.AddComponent<Camera>();
            if (SceneManager.GetActiveScene().name.Contains("_wb"))
                go.AddComponent<NoiseAndGrain>();
            go.AddComponent<Collider>().isTrigger = true;
            go.transform.parent = player.transform;
            go.transform.localPosition = new Vector3(0f, 1f, -3f);
            go.transform.localScale = new Vector3(2f, 2f, 2f);
        }
        go.SetActive(!hidden.Contains(name));
        return go;
    }

    // A blank cube placeholder: a mesh, a renderer and, if it touches things, a collider.
    static GameObject Part(string name, Transform parent = null)
    {
        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cube);
        go.name = name;
        go.GetComponent<Collider>().enabled = false;
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    static GameObject Prefab(string name, bool touches)
    {
        GameObject go = Part(name);
        go.GetComponent<Collider>().enabled = touches;
        Engine.MakePrefab(go);
        return go;
    }

    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
}
