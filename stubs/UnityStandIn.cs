// The stand-in's own driver (not Unity's API): the frame loop, messages by name, coroutines, cloning, contacts, and
// the loader of prefab descriptions that Resources.Load<GameObject> uses.
//
// Placeholder layout. A prefab description (Resources/Prefabs/<path>.json) holds only what code cannot do without;
// for objects built from a description, and for their clones, the stand-in fills in the rest:
// - an unset public field of an engine object type (GameObject, Transform, RectTransform, an engine component such as
//   Image, Text, Button, Slider...) gets a blank child named after the field, carrying that component; a Sprite or
//   AudioClip field gets a blank one named after the field; arrays and lists stay as declared; fields typed as project
//   scripts stay null;
// - Transform.Find makes a missing path as blank children;
// - GetComponent<T>() of an engine component (non-abstract, from this assembly) adds one when absent. Never a project
//   script: those are named in the description.
// Objects made by code (new GameObject) get none of that.
//
// Description format: an object is {"active": bool (default true), "components": {"<Type>": {"<field>": value}},
// "children": {"<name>": object}}, children in sibling order. A value is a JSON string, number or bool; for a field of
// an object type, a path from the prefab root ("." the root, "a/b" below it) naming that object or its component of the
// field's type (for a Sprite, AudioClip or TextAsset field: a Resources path, loaded as Resources.Load does); an array
// of such values for an array or List field. Type names are simple names: project scripts, or UnityEngine* types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<Component> live = new List<Component>();
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static UnityEngine.Touch? touch;
        static UnityEngine.Touch? next;
        static double time;
        static int frame;

        public static event Action<float> Tick;
        public static event Action Resetting;

        /// <summary>Scene root objects in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get
            {
                List<GameObject> list = new List<GameObject>();
                foreach (Transform t in roots) list.Add(t.gameObject);
                return list;
            }
        }

        /// <summary>Destroys the whole scene at once (no messages) and starts time, input and Random afresh.</summary>
        public static void Reset()
        {
            foreach (Transform t in roots) Kill(t.gameObject);
            roots.Clear();
            live.Clear();
            running.Clear();
            doomed.Clear();
            Prefabs.cache.Clear();
            time = 0;
            frame = 0;
            Time.timeScale = 1;
            touch = next = null;
            EventSystem.current = null;
            UnityEngine.Random.Reseed();
            Resetting?.Invoke();
        }

        /// <summary>Runs frames: Start of new components, FixedUpdate and a physics step while timeScale > 0, Update,
        /// coroutines, Tick, then WaitForEndOfFrame and the pending destroys.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                time += Time.deltaTime;
                touch = next;
                next = null;
                // A touch that begins on the field deselects, as a press on nothing does.
                if (touch.HasValue && touch.Value.phase == TouchPhase.Began && EventSystem.current != null) EventSystem.current.currentSelectedGameObject = null;
                foreach (Component c in live.ToArray())
                {
                    if (!c.started && Runs(c))
                    {
                        c.started = true;
                        Call(c, "Start");
                    }
                }
                List<Component> ready = live.FindAll(c => c.started);
                if (Time.timeScale > 0)
                {
                    foreach (Component c in ready) if (Runs(c)) Call(c, "FixedUpdate");
                    foreach (Component c in live.ToArray())
                    {
                        if (c is Rigidbody2D body && !body.destroyed && body.gameObject.activeInHierarchy) body.Step(Time.fixedDeltaTime);
                    }
                }
                foreach (Component c in ready) if (Runs(c)) Call(c, "Update");
                Resume(false);
                try
                {
                    Tick?.Invoke(Time.deltaTime);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                Resume(true);
                Flush();
                touch = null;
            }
        }

        /// <summary>GetComponent that never adds; null when absent.</summary>
        public static T Peek<T>(GameObject go) where T : Component { return (T)go.Peek(typeof(T)); }

        /// <summary>Like Transform.Find but never makes anything; from the scene roots when root is null.</summary>
        public static Transform Lookup(Transform root, string path)
        {
            Transform t = root;
            foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                t = t != null ? t.Child(part) : roots.Find(r => r.gameObject.ownName == part);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>Selects go and invokes its Button's onClick if it is active and interactable; null when clicked,
        /// else why not. Runs no frame.</summary>
        public static string Click(GameObject go)
        {
            if (go == null) return "no such object";
            if (EventSystem.current != null) EventSystem.current.currentSelectedGameObject = go;
            Button button = Peek<Button>(go);
            if (button == null) return "not a button";
            if (!go.activeInHierarchy) return "not active";
            if (!button.enabled || !button.interactable) return "not interactable";
            try
            {
                button.onClick.Invoke();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            return null;
        }

        /// <summary>The touch for the next frame only.</summary>
        public static void Touch(TouchPhase phase, Vector2 screenPos) { next = new UnityEngine.Touch { phase = phase, position = screenPos }; }

        /// <summary>The bodies (active Rigidbody2Ds) touch the active object NAME; false if there is none. Runs no frame.</summary>
        public static bool Contact(string name) { return Touching(name, true); }

        /// <summary>The bodies leave the active object NAME; false if there is none. Runs no frame.</summary>
        public static bool Leave(string name) { return Touching(name, false); }

        /// <summary>OnApplicationQuit to every component.</summary>
        public static void Quit()
        {
            foreach (Component c in live.ToArray()) if (c.awake && !c.destroyed) Call(c, "OnApplicationQuit");
        }

        static bool Touching(string name, bool enter)
        {
            GameObject other = null;
            foreach (Transform r in roots) if ((other = Named(r, name)) != null) break;
            if (other == null) return false;
            Collider2D hit = (Collider2D)other.Peek(typeof(Collider2D)) ?? (Collider2D)other.Add(typeof(BoxCollider2D), false);
            if (!hit.enabled) return true;
            foreach (Component c in live.ToArray())
            {
                if (!(c is Rigidbody2D body) || body.destroyed || !body.gameObject.activeInHierarchy || body.gameObject == other) continue;
                Collider2D own = (Collider2D)body.gameObject.Peek(typeof(Collider2D));
                if (own != null && !own.enabled) continue;
                bool trigger = hit.isTrigger || (own != null && own.isTrigger);
                Collision2D collision = new Collision2D { gameObject = other };
                foreach (Component r in body.gameObject.components.ToArray())
                {
                    if (trigger) Call(r, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", hit);
                    else if (enter) Call(r, "OnCollisionEnter2D", collision);
                }
            }
            return true;
        }

        static GameObject Named(Transform t, string name)
        {
            if (!t.gameObject.self) return null;
            if (t.gameObject.ownName == name) return t.gameObject;
            foreach (Transform c in t.children)
            {
                GameObject found = Named(c, name);
                if (found != null) return found;
            }
            return null;
        }

        static bool Runs(Component c)
        {
            return !c.destroyed && c.awake && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.on);
        }

        /// <summary>Calls a message (public or private) if the component's class has it; an exception is logged, as Unity does.</summary>
        internal static object Call(Component c, string name, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        static MethodInfo Method(Type type, string name, int count)
        {
            (Type, string, int) key = (type, name, count);
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; m == null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (x.Name == name && x.GetParameters().Length == count) m = x;
                }
            }
            return methods[key] = m;
        }

        // ---- objects ----

        internal static void Added(Component c)
        {
            live.Add(c);
            Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!c.awake)
            {
                c.awake = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.on && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        /// <summary>The objects of go's tree that are active in the hierarchy.</summary>
        internal static List<GameObject> ActiveIn(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            if (go.activeInHierarchy) Gather(go, list, true);
            return list;
        }

        static void Gather(GameObject go, List<GameObject> list, bool activeOnly)
        {
            if (activeOnly && !go.self) return;
            list.Add(go);
            foreach (Transform c in go.transform.children) Gather(c.gameObject, list, activeOnly);
        }

        /// <summary>After go's activity in the hierarchy may have changed: Awake/OnEnable, or OnDisable and its coroutines stop.</summary>
        internal static void ActivityChanged(GameObject go, List<GameObject> before)
        {
            if (go.activeInHierarchy)
            {
                foreach (GameObject g in ActiveIn(go)) foreach (Component c in g.components.ToArray()) Wake(c);
                return;
            }
            foreach (GameObject g in before) Disable(g);
            HashSet<GameObject> off = new HashSet<GameObject>(before);
            foreach (Coroutine co in running) if (off.Contains(co.owner.gameObject)) co.done = true;
        }

        static void Disable(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (c.awake && !c.destroyed && c is Behaviour b && b.on) Call(c, "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.gameObject.asset || b.destroyed || !b.awake || !b.gameObject.activeInHierarchy) return;
            Call(b, b.on ? "OnEnable" : "OnDisable");
        }

        /// <summary>Moves t under p (null: a scene root), with the messages a change of activity brings.</summary>
        internal static void Reparent(Transform t, Transform p)
        {
            GameObject go = t.gameObject;
            List<GameObject> before = ActiveIn(go);
            bool was = go.activeInHierarchy;
            if (t.parentT != null) t.parentT.children.Remove(t);
            else roots.Remove(t);
            t.parentT = p;
            if (p != null) p.children.Add(t);
            else if (!go.asset) roots.Add(t);
            if (!go.asset && was != go.activeInHierarchy) ActivityChanged(go, before);
        }

        internal static Object Find(Type type)
        {
            foreach (Transform r in roots)
            {
                Object found = FindIn(r, type);
                if (found != null) return found;
            }
            return null;
        }

        static Object FindIn(Transform t, Type type)
        {
            if (!t.gameObject.self) return null;
            foreach (Component c in t.gameObject.components) if (type.IsInstanceOfType(c)) return c;
            foreach (Transform child in t.children)
            {
                Object found = FindIn(child, type);
                if (found != null) return found;
            }
            return null;
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null || obj is Transform) return;
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go == null || go.asset || doomed.Contains(obj)) return;
            doomed.Add(obj);
        }

        /// <summary>End of frame: the pending destroys, with OnDisable and OnDestroy.</summary>
        static void Flush()
        {
            while (doomed.Count > 0)
            {
                Object o = doomed[0];
                doomed.RemoveAt(0);
                if (o.destroyed) continue;
                if (o is GameObject go)
                {
                    foreach (GameObject g in ActiveIn(go)) Disable(g);
                    List<GameObject> all = new List<GameObject>();
                    Gather(go, all, false);
                    foreach (GameObject g in all)
                    {
                        foreach (Component c in g.components.ToArray()) if (c.awake && !c.destroyed) Call(c, "OnDestroy");
                    }
                    if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                    else roots.Remove(go.transform);
                    go.transform.parentT = null;
                    foreach (GameObject g in all) Kill(g);
                }
                else
                {
                    Component c = (Component)o;
                    if (c.awake && c is Behaviour b && b.on && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
                    if (c.awake) Call(c, "OnDestroy");
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
            }
            running.RemoveAll(co => co.done || co.owner.destroyed);
            live.RemoveAll(c => c.destroyed);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) Kill(child.gameObject);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (owner.destroyed || owner.gameObject.asset || !owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, method = method };
            co.stack.Push(routine);
            running.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            foreach (Coroutine co in running) if (co.owner == owner && co.method == method) co.done = true;
        }

        /// <summary>Runs a coroutine to its next yield; a nested IEnumerator runs as a sub-coroutine.</summary>
        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    co.done = true;
                    return;
                }
                if (co.done) return;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    co.done = co.stack.Count == 0;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.wait = y;
                co.frame = frame;
                if (y is WaitForSeconds w) co.until = time + w.seconds;
                return;
            }
        }

        /// <summary>Resumes the coroutines whose wait is over: in the frame, those that yielded before this frame;
        /// at its end, those waiting for the end of the frame.</summary>
        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if ((co.wait is WaitForEndOfFrame) != endOfFrame || (!endOfFrame && co.frame >= frame)) continue;
                if (co.wait is WaitForSeconds && time + 1e-6 < co.until) continue;
                if (co.wait is WaitUntil u)
                {
                    bool ok;
                    try
                    {
                        ok = u.predicate();
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                        co.done = true;
                        continue;
                    }
                    if (!ok) continue;
                }
                Advance(co);
            }
        }

        // ---- Instantiate ----

        /// <summary>Clones original's whole hierarchy with its components and field values, pointing references inside
        /// the clone at the cloned objects; Awake/OnEnable run on the clone when it is active.</summary>
        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            foreach (KeyValuePair<Object, Object> p in map)
            {
                if (p.Key is Component c) CopyFields(c, (Component)p.Value, map);
            }
            copy.ownName = src.ownName + "(Clone)";
            Vector3 world = src.transform.position;
            Reparent(copy.transform, parent);
            if (placed)
            {
                copy.transform.position = position;
                copy.transform.localRotation = rotation;
            }
            else if (parent == null) copy.transform.position = world;
            foreach (Object o in map.Values) if (o is Component c) live.Add(c);
            foreach (GameObject g in ActiveIn(copy)) foreach (Component c in g.components.ToArray()) Wake(c);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.ownName, false, src.transform is RectTransform) { placeholder = src.placeholder, self = src.self, layer = src.layer };
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components) if (!(c is Transform)) map[c] = go.Attach(c.GetType());
            foreach (Transform child in src.transform.children)
            {
                Transform t = CopyTree(child.gameObject, map).transform;
                t.parentT = go.transform;
                go.transform.children.Add(t);
            }
            return go;
        }

        /// <summary>Project scripts: public and [SerializeField] fields; engine components: all their fields. Values and
        /// strings are copied, Object references remapped into the clone, arrays and lists copied, events made fresh;
        /// other references (delegates, dictionaries...) are left to the new instance's initializers.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).on = b.on;
            if (src is Transform t)
            {
                Transform d = (Transform)dst;
                d.localPosition = t.localPosition;
                d.euler = t.euler;
                d.localScale = t.localScale;
            }
            bool engine = Placeholders.IsEngine(src.GetType());
            for (Type k = src.GetType(); k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(Transform); k = k.BaseType)
            {
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(engine || f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    object v = f.GetValue(src);
                    if (CopyValue(f.FieldType, ref v, map)) f.SetValue(dst, v);
                }
            }
        }

        static bool CopyValue(Type type, ref object v, Dictionary<Object, Object> map)
        {
            if (typeof(Delegate).IsAssignableFrom(type)) return false;
            if (typeof(UnityEventBase).IsAssignableFrom(type))
            {
                v = type.IsAbstract ? null : Activator.CreateInstance(v?.GetType() ?? type);
                return true;
            }
            if (v == null || type.IsValueType || type == typeof(string)) return true;
            if (v is Object) return Remap(ref v, map);
            if (v is Array a)
            {
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++)
                {
                    object e = n.GetValue(i);
                    Remap(ref e, map);
                    n.SetValue(e, i);
                }
                v = n;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(type);
                foreach (object x in (IList)v)
                {
                    object e = x;
                    Remap(ref e, map);
                    n.Add(e);
                }
                v = n;
                return true;
            }
            return false;
        }

        static bool Remap(ref object v, Dictionary<Object, Object> map)
        {
            if (v is Object o && map.TryGetValue(o, out Object m)) v = m;
            return true;
        }
    }

    /// <summary>The placeholder layout (see the top of this file).</summary>
    internal static class Placeholders
    {
        internal static bool IsEngine(Type t) { return t.Assembly == typeof(Component).Assembly; }

        /// <summary>An engine component that GetComponent may add.</summary>
        internal static bool Fits(Type t)
        {
            return IsEngine(t) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
        }

        internal static GameObject Blank(string name, Transform parent)
        {
            GameObject go = new GameObject(name, parent.gameObject.asset, true) { placeholder = true };
            Engine.Reparent(go.transform, parent);
            return go;
        }

        /// <summary>Gives each unset public field of an engine object type its blank.</summary>
        internal static void Fill(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly || f.GetValue(c) != null) continue;
                object blank = Make(f.FieldType, f.Name, c.transform);
                if (blank != null) f.SetValue(c, blank);
            }
        }

        static object Make(Type t, string name, Transform parent)
        {
            if (t == typeof(Sprite) || t == typeof(AudioClip))
            {
                Object o = (Object)Activator.CreateInstance(t);
                o.name = name;
                return o;
            }
            if (t == typeof(GameObject)) return Blank(name, parent);
            if (typeof(Transform).IsAssignableFrom(t)) return Blank(name, parent).transform;
            if (Fits(t)) return Blank(name, parent).Add(t, true);
            return null;
        }
    }

    /// <summary>Builds prefab assets from their descriptions (format at the top of this file), once per path.</summary>
    internal static class Prefabs
    {
        internal static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Load(string path)
        {
            if (cache.TryGetValue(path, out GameObject root)) return root;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            JObject d = JObject.Parse(File.ReadAllText(file), new JsonLoadSettings { DuplicatePropertyNameHandling = DuplicatePropertyNameHandling.Error });
            List<(Component, JObject)> values = new List<(Component, JObject)>();
            List<GameObject> built = new List<GameObject>();
            root = Build(d, path.Substring(path.LastIndexOf('/') + 1), null, values, built, path);
            foreach ((Component c, JObject fields) in values)
            {
                foreach (JProperty p in fields.Properties()) Set(c, p.Name, p.Value, root, path);
            }
            foreach (GameObject g in built)
            {
                foreach (Component c in g.components.ToArray()) if (!(c is Transform)) Placeholders.Fill(c);
            }
            return cache[path] = root;
        }

        static GameObject Build(JObject d, string name, Transform parent, List<(Component, JObject)> values, List<GameObject> built, string path)
        {
            GameObject go = new GameObject(name, true, true) { placeholder = true, self = d.Value<bool?>("active") ?? true };
            if (parent != null) Engine.Reparent(go.transform, parent);
            built.Add(go);
            if (d["components"] is JObject components)
            {
                foreach (JProperty p in components.Properties())
                {
                    Type t = TypeNamed(p.Name) ?? throw new InvalidDataException(path + ": no component type " + p.Name);
                    Component c = go.Peek(t) ?? go.Add(t, false);
                    if (p.Value is JObject fields) values.Add((c, fields));
                }
            }
            if (d["children"] is JObject children)
            {
                foreach (JProperty p in children.Properties()) Build((JObject)p.Value, p.Name, go.transform, values, built, path);
            }
            return go;
        }

        static Type TypeNamed(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                bool game = a.GetName().Name == "Game";
                if (!game && a != typeof(Component).Assembly) continue;
                foreach (Type t in a.GetTypes())
                {
                    if (t.Name == name && typeof(Component).IsAssignableFrom(t) && (game ? t.Namespace == null : t.Namespace != null && t.Namespace.StartsWith("UnityEngine")))
                    {
                        found = t;
                    }
                }
                if (found != null && game) break;
            }
            return types[name] = found;
        }

        static void Set(Component c, string member, JToken value, GameObject root, string path)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo f = c.GetType().GetField(member, flags);
            PropertyInfo p = f == null ? c.GetType().GetProperty(member, flags) : null;
            if (f == null && p == null) throw new InvalidDataException(path + ": " + c.GetType().Name + " has no field " + member);
            object v = Value(f != null ? f.FieldType : p.PropertyType, value, root, path);
            if (f != null) f.SetValue(c, v);
            else p.SetValue(c, v);
        }

        static object Value(Type t, JToken v, GameObject root, string path)
        {
            if (v.Type == JTokenType.Null) return null;
            if (v is JArray items && (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = t.IsArray ? Array.CreateInstance(e, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++)
                {
                    object x = Value(e, items[i], root, path);
                    if (t.IsArray) list[i] = x;
                    else list.Add(x);
                }
                return list;
            }
            if (!typeof(Object).IsAssignableFrom(t)) return v.ToObject(t);
            string at = (string)v;
            if (t == typeof(Sprite)) return Resources.Load<Sprite>(at);
            if (t == typeof(AudioClip)) return Resources.Load<AudioClip>(at);
            if (t == typeof(TextAsset)) return Resources.Load<TextAsset>(at);
            Transform target = at == "." ? root.transform : root.transform.Find(at);
            if (t == typeof(GameObject)) return target.gameObject;
            return target.gameObject.GetComponent(t) ?? throw new InvalidDataException(path + ": no " + t.Name + " at " + at);
        }
    }
}
