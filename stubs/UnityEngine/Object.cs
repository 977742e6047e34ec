// A stand-in for the Unity engine: objects, components and scripts, their active state, and
// Instantiate and Destroy. The frame that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        // Copies a game object and its children into the active scene (Engine.Clone).
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original);

        // The object goes at the end of the frame in which t seconds of game time have passed.
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy((GameObject)obj, t);

        // The T components of the active objects in the scene, oldest object first.
        public static T[] FindObjectsOfType<T>() where T : Object
            => Engine.objects.Where(go => go.running).SelectMany(go => go.components.OfType<T>()).ToArray();
    }

    public enum PrimitiveType { Sphere, Cube }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly int id;
        internal bool prefab, destroyed;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            id = Engine.Register(this);
            Attach(typeof(Transform));
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool isPrefab => prefab || (transform.parent != null && transform.parent.gameObject.isPrefab);

        // Scripts get their messages while their object is live in the scene and active.
        internal bool running => !destroyed && !isPrefab && activeInHierarchy;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (running)
                Engine.AwakeAll(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = Attach(type);
            if (running)
                Engine.Awake(component);
            return component;
        }

        // The active object in the scene with that name.
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.running && go.name == name);

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // A blank placeholder: a unit cube mesh, a renderer with a plain material and a collider.
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().mesh = Mesh.UnitCube();
            go.AddComponent<MeshRenderer>().material = new Material();
            go.AddComponent<Collider>();
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // This object first, then its active children, depth first.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>(gameObject.components.OfType<T>());
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf)
                    found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the routine at once up to its first yield; Engine resumes it in later frames.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
