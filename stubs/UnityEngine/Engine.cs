// A stand-in for the Unity engine: the frame loop that Unity runs and the example drives here, with
// the script messages, coroutines, deferred destroys, scene loads, contacts and visibility; and
// Time and Input, which the loop keeps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float fixedDeltaTime = 0.02f;

        // How long a frame lasts, in seconds of real time; the example sets it.
        public static float frameLength;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly HashSet<Renderer> seen = new HashSet<Renderer>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static int nextId, frame;
        internal static double time, fixedTime, realTime;
        internal static float timeScale;
        internal static string sceneToLoad;

        static Engine() => Reset();

        // A fresh engine, as at the start of a run: no objects, no time gone, the screen as it starts.
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); destroys.Clear(); contacts.Clear(); seen.Clear(); pressed.Clear();
            time = fixedTime = realTime = 0; timeScale = 1f; frame = 0; frameLength = 1f / 60f; sceneToLoad = null;
            SceneManager.active = "";
            Screen.width = 1280; Screen.height = 720; Screen.fullScreen = true;
            QualitySettings.antiAliasing = 0;
            RenderSettings.skybox = new Material(); RenderSettings.fogColor = new Color(0.5f, 0.5f, 0.5f);
            Analytics.Analytics.events.Clear();
        }

        internal static int Register(GameObject go)
        {
            objects.Add(go);
            return nextId++;
        }

        // Objects that the example keeps out of the scene: no messages, no physics; copied from.
        public static void MakePrefab(GameObject go) => go.prefab = true;

        // Presses a key (KeyCode.Mouse0: the mouse button) for the next frame.
        public static void Press(KeyCode key) => pressed.Add(key);

        // Sends a message to every running script, as Unity does with OnApplicationPause.
        public static void SendToAll(string message, object argument) => Send(message, argument, false);

        // Scripts new to the frame start before its time is counted, so that a Start that stops
        // time stops it for this frame too.
        public static void RunFrame()
        {
            StartAll();
            time += frameLength * timeScale;
            realTime += frameLength;
            while (fixedTime + fixedDeltaTime <= time + 1e-9)
            {
                fixedTime += fixedDeltaTime;
                StartAll();
                Send("FixedUpdate", null, true);
                Contacts();
            }
            StartAll();
            Send("Update", null, true);
            foreach (Coroutine coroutine in coroutines.ToList())
                if (coroutine.resumeFrame <= frame && coroutine.resumeAt <= time + 1e-9)
                    Step(coroutine);
            Send("LateUpdate", null, true);
            Visibility();
            frame++;
            pressed.Clear();
            foreach (var entry in destroys.Where(d => d.due <= time + 1e-9).ToList())
            {
                destroys.Remove(entry);
                Remove(entry.target);
            }
            if (sceneToLoad != null)
                LoadNow();
        }

        static void LoadNow()
        {
            foreach (GameObject go in objects.ToList())
                Remove(go);
            destroys.Clear(); contacts.Clear(); seen.Clear();
            SceneManager.active = sceneToLoad;
            sceneToLoad = null;
            SceneManager.Loaded();
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject go) => go.components.OfType<MonoBehaviour>();

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour script && !script.awoken)
            {
                script.awoken = true;
                Call(script, "Awake", null);
            }
        }

        // Wakes every script that has not yet woken in an object that has just become active.
        internal static void AwakeAll(GameObject go)
        {
            foreach (Component component in go.components.ToList())
                Awake(component);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.running)
                    AwakeAll(child.gameObject);
        }

        static void StartAll()
        {
            foreach (GameObject go in objects.ToList())
                foreach (MonoBehaviour script in Scripts(go).ToList())
                    if (go.running && script.awoken && !script.started)
                    {
                        script.started = true;
                        Call(script, "Start", null);
                    }
        }

        static void Send(string message, object argument, bool startedOnly)
        {
            foreach (GameObject go in objects.ToList())
                Send(go, message, argument, startedOnly);
        }

        static void Send(GameObject go, string message, object argument, bool startedOnly = false)
        {
            foreach (MonoBehaviour script in Scripts(go).ToList())
                if (go.running && (script.started || !startedOnly))
                    Call(script, message, argument);
        }

        // Messages are found by name at any visibility, and take their one argument or none.
        static void Call(MonoBehaviour script, string message, object argument)
        {
            var key = (script.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
        }

        // Runs a coroutine up to its next yield and says when it goes on.
        internal static void Step(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (!coroutine.routine.MoveNext())
                return;
            coroutine.resumeFrame = frame + 1;
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            coroutines.Add(coroutine);
        }

        internal static void Destroy(GameObject go, float t) => destroys.Add((go, time + t));

        // The object goes with its children and its scripts' coroutines.
        static void Remove(GameObject go)
        {
            if (go.destroyed)
                return;
            foreach (Transform child in go.transform.children.ToList())
                Remove(child.gameObject);
            go.destroyed = true;
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
            coroutines.RemoveAll(c => c.owner.gameObject == go);
        }

        // Instantiate: the copy's root gets "(Clone)"; each component's public and [SerializeField]
        // fields are copied, and those that point at the original's children point at the copy's.
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            foreach (var pair in map.Where(p => p.Key is Component).ToList())
                foreach (FieldInfo field in Serialized(pair.Key.GetType()))
                {
                    object value = field.GetValue(pair.Key);
                    if (value is Object target && target != original && map.TryGetValue(target, out Object mapped))
                        value = mapped;
                    field.SetValue(pair.Value, value);
                }
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = original.transform.position;
            copy.transform.localRotation = original.transform.rotation;
            if (copy.running)
                AwakeAll(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Skip(1))
                map[component] = copy.Attach(component.GetType());
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic ? !field.IsNotSerialized : field.IsDefined(typeof(SerializeField), false))
                        yield return field;
        }

        // After each fixed step: each pair of active colliders, one of them with a Rigidbody, whose
        // boxes overlap is in contact. The newer object hears of it first.
        static void Contacts()
        {
            List<Collider> colliders = objects.Where(go => go.running).Select(go => go.GetComponent<Collider>())
                .Where(c => c != null && c.enabled).OrderByDescending(c => c.gameObject.id).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && a.Overlaps(b))
                        now.Add((a, b));
                }
            foreach (var pair in now)
                Touch(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList())
                if (pair.Item1.gameObject.running && pair.Item2.gameObject.running)
                    Touch(pair, "Exit");
            contacts = now;
        }

        static void Touch((Collider a, Collider b) pair, string phase)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                if (phase == "Stay")
                    return;
                Send(pair.a.gameObject, "OnTrigger" + phase, pair.b);
                Send(pair.b.gameObject, "OnTrigger" + phase, pair.a);
            }
            else
            {
                Send(pair.a.gameObject, "OnCollision" + phase, new Collision { collider = pair.b });
                Send(pair.b.gameObject, "OnCollision" + phase, new Collision { collider = pair.a });
            }
        }

        // A renderer is seen while its box reaches the z of an active camera or beyond.
        static void Visibility()
        {
            List<float> cameras = objects.Where(go => go.running && go.GetComponent<Camera>() != null)
                .Select(go => go.transform.position.z).ToList();
            foreach (GameObject go in objects.Where(go => go.running).ToList())
            {
                Renderer renderer = go.GetComponent<Renderer>();
                if (renderer == null || !renderer.enabled)
                    continue;
                float far = go.transform.position.z + Math.Abs(go.transform.lossyScale.z) / 2f;
                if (cameras.Any(z => far >= z))
                    seen.Add(renderer);
                else if (seen.Remove(renderer))
                    Send(go, "OnBecameInvisible", null);
            }
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.frameLength * Engine.timeScale;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
    }

    public enum KeyCode { Escape = 27, Mouse0 = 323 }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => Engine.pressed.Contains(KeyCode.Mouse0 + button);
        public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
    }
}
