// A stand-in for the Unity engine: the types that the scripts take from Unity's other namespaces:
// UI, events, scene management, the analytics service and the image effects.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0.196f, 0.196f, 0.196f);
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}

namespace UnityEngine
{
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        internal static string active = "";

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = active };

        // The load happens at the end of the frame: every scene object goes, then sceneLoaded.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        internal static void Loaded() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
    }
}

namespace UnityEngine.Analytics
{
    // A stand-in for Unity's analytics service: it keeps and prints each event instead of sending it.
    public static class Analytics
    {
        public static readonly List<string> events = new List<string>();

        public static void CustomEvent(string customEventName, Vector3 position)
        {
            events.Add(customEventName + " " + position);
            Console.WriteLine("analytics: " + events[events.Count - 1]);
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class NoiseAndGrain : UnityEngine.MonoBehaviour
    {
        public float monochromeTiling = 64f;
    }
}
