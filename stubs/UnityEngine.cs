// Stands in for Unity's engine core (UnityEngine): objects, the GameObject/Transform tree, components and
// behaviours, coroutines, time, Resources, touch input, 2D bodies and colliders, Application. A plain stand-in
// written from the game's calls; the frame loop, messages, cloning and the driver are in UnityStandIn.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Unity engine core that the game uses, handing lifecycle calls, destruction,
    /// cloning and coroutines to Engine, so its objects, tree, time, input and physics behave only
    /// as simply as written here.
    /// </summary>
    public class Object
    {
        internal string ownName;
        internal bool destroyed;

        public string name
        {
            get { Component c = this as Component; return c != null ? c.gameObject.ownName : ownName; }
            set { Component c = this as Component; if (c != null) c.gameObject.ownName = value; else ownName = value; }
        }

        public static implicit operator bool(Object exists) { return exists != null; }

        public static bool operator ==(Object x, Object y)
        {
            bool xDead = ReferenceEquals(x, null) || x.destroyed, yDead = ReferenceEquals(y, null) || y.destroyed;
            return xDead || yDead ? xDead && yDead : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public override bool Equals(object other) { return other is Object o && this == o; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, false, default, default); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, false, default, default); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Engine.Clone(original, null, true, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object { return Engine.Find(typeof(T)) as T; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, placeholder, self = true;

        public GameObject(string name) : this(name, false, false) { Engine.Reparent(transform, null); }

        internal GameObject(string name, bool asset, bool rect)
        {
            ownName = name;
            this.asset = asset;
            Transform t = rect ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            transform = t;
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public bool activeSelf { get { return self; } }
        /// <summary>
        /// This is internal here, while Unity makes activeInHierarchy public.
        /// </summary>
        internal bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (self == value || destroyed) return;
            List<GameObject> before = Engine.ActiveIn(this);
            self = value;
            if (!asset) Engine.ActivityChanged(this, before);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T AddComponent<T>() where T : Component { return (T)Add(typeof(T), true); }

        internal Component Peek(Type t)
        {
            foreach (Component c in components) if (t.IsInstanceOfType(c)) return c;
            return null;
        }

        internal Component GetComponent(Type t)
        {
            Component c = Peek(t);
            // On a placeholder object, a missing component of a fitting type is added and
            // returned, whereas Unity's GetComponent never adds a component and gives null.
            if (c == null && placeholder && Placeholders.Fits(t)) c = Add(t, true);
            return c;
        }

        /// <summary>Adds a component; Awake/OnEnable when live and active; engine components on a placeholder object get their blanks.</summary>
        internal Component Add(Type t, bool fill)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return transform;
            Component c = Attach(t);
            if (fill && placeholder && Placeholders.IsEngine(t)) Placeholders.Fill(c);
            if (!asset) Engine.Added(c);
            return c;
        }

        internal Component Attach(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components) if (c is T) found.Add((T)(object)c);
            foreach (Transform child in t.children) Collect(child, found);
        }
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get { return on; }
            set { if (on == value) return; on = value; Engine.EnabledChanged(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
        }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

        /// <summary>
        /// This writes straight to standard error, while Unity's print goes through Debug.Log.
        /// </summary>
        public static void print(object message) { Console.Error.WriteLine(message); }
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 euler;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get { return parentT; } }
        public int childCount { get { return children.Count; } }

        /// <summary>Plain math: the world position is the parent's position plus the local one (no rotation or scale).</summary>
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT == null ? value : value - parentT.position; }
        }

        public Vector3 eulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { euler = value; }
        }

        public Quaternion localRotation { get { return Quaternion.Euler(euler); } set { euler = value.eulerAngles; } }
        /// <summary>
        /// This gives only the local rotation and ignores the parents, unlike Unity's rotation,
        /// which is in world space; eulerAngles above is local in the same way.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } }

        /// <summary>
        /// This adds the angles component by component, while Unity composes quaternion rotations,
        /// so the two give different results once more than one axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers) { euler = euler + eulers; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        /// <summary>Keeps the world position, as Unity's SetParent does.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            Engine.Reparent(this, p);
            position = world;
        }

        public Transform GetChild(int index) { return children[index]; }
        public int GetSiblingIndex() { return Siblings().IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = Siblings();
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        /// <summary>Finds a child by "a/b" path; on a placeholder object a missing part is made as a blank child.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = t.Child(part);
                if (next == null)
                {
                    if (!t.gameObject.placeholder) return null;
                    next = Placeholders.Blank(part, t).transform;
                }
                t = next;
            }
            return t;
        }

        internal Transform Child(string n)
        {
            foreach (Transform c in children) if (c.gameObject.ownName == n) return c;
            return null;
        }

        internal List<Transform> Siblings() { return parentT != null ? parentT.children : Engine.roots; }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // This is just localPosition, whereas Unity measures anchoredPosition from the anchors
            // and the pivot.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// These are independent values here, while Unity derives offsetMin and offsetMax from the
        /// anchors, anchoredPosition and sizeDelta.
        /// </summary>
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// This is a fixed 1/60 second times timeScale, so 1 gives about 0.0167, while Unity
        /// measures the real time of the last frame.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60f; } }
        /// <summary>
        /// This is fixed at 0.02 with no setter, while Unity's default is also 0.02 but can be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Resources
    {
        /// <summary>From the Resources folder beside the program: TextAsset from .csv/.txt, GameObject from a .json
        /// description (a prefab asset), Sprite and AudioClip a blank named after the last path segment.</summary>
        public static T Load<T>(string path) where T : Object
        {
            Type t = typeof(T);
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (t == typeof(GameObject)) return Prefabs.Load(path) as T;
            if (t == typeof(TextAsset))
            {
                string found = File.Exists(file + ".csv") ? file + ".csv" : File.Exists(file + ".txt") ? file + ".txt" : null;
                return found == null ? null : new TextAsset { name = last, text = File.ReadAllText(found) } as T;
            }
            if (t == typeof(Sprite) || t == typeof(AudioClip))
            {
                Object blank = (Object)Activator.CreateInstance(t);
                blank.name = last;
                return (T)blank;
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount { get { return Engine.touch.HasValue ? 1 : 0; } }
        /// <summary>
        /// The index is ignored and the single touch is returned, while Unity returns the touch at
        /// that index; with no touch, Value throws InvalidOperationException.
        /// </summary>
        public static Touch GetTouch(int index) { return Engine.touch.Value; }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>Canvas units a body moves per physics unit: the game's launch (force 21000 along the swipe, gravity
        /// scale 80) then arcs about a thousand units up, roughly from the ball's start to above the hoop.</summary>
        internal const float UnitsPerMetre = 8;

        public Vector2 velocity;
        /// <summary>0 by default so a resting ball stays where the game put it until the game gives it gravity.</summary>
        public float gravityScale;

        /// <summary>A force over one fixed step on a unit mass.</summary>
        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
        }

        internal void Step(float dt)
        {
            velocity = new Vector2(velocity.x, velocity.y - 9.81f * gravityScale * dt);
            Vector3 p = transform.localPosition;
            transform.localPosition = new Vector3(p.x + velocity.x * dt * UnitsPerMetre, p.y + velocity.y * dt * UnitsPerMetre, p.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        /// <summary>Fitted to a blank 100 x 100 object, as Unity fits a new collider to its object.</summary>
        public float radius = 50;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static string persistentDataPath
        {
            // The PERSISTENT_DATA_PATH environment variable wins, otherwise a "persistent" folder
            // in the working directory is used, instead of Unity's per-platform path.
            get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent"); }
        }

        /// <summary>
        /// This is always LinuxPlayer, while Unity reports the platform the game actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
    }
}
