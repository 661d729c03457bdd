// Stand-in for the game engine's player loop and scene: the host's hooks (build a scene, step
// frames, feed input, read what the GUI drew) and the per-frame calls of the scripts' messages.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>One thing an OnGUI pass drew.</summary>
    public class Drawn
    {
        public string Kind;
        public Rect Rect;
        public string Text;
        public string Texture;

        public override string ToString()
        {
            return "[" + Kind + "] " + (Texture != null ? "<" + Texture + "> " : "") + (Text != null ? "\"" + Text + "\"" : "");
        }
    }

    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        internal static readonly HashSet<string> keysHeld = new HashSet<string>();
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static List<Touch> touches = new List<Touch>();
        internal static Vector2? click;
        internal static Vector2? hold;
        internal static List<Drawn> drawing = new List<Drawn>();
        static readonly Dictionary<GameObject, bool> visible = new Dictionary<GameObject, bool>();

        public static string SceneName = "";
        /// <summary>The scene that the scripts last asked to load; the host builds it.</summary>
        public static string SceneRequested;
        public static bool QuitRequested;
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static List<Drawn> Drawn = new List<Drawn>();
        public static float FrameTime = 0.02f;
        public static int ScreenWidth = 1280;
        public static int ScreenHeight = 720;
        public static SystemLanguage SystemLanguage = SystemLanguage.English;
        /// <summary>Whether the game runs on a phone or tablet (Application.isMobilePlatform).</summary>
        public static bool MobilePlatform;
        public static bool Quiet;

        /// <summary>Puts the engine back as a fresh start would have it: no scene, no prefs, no input.</summary>
        public static void Reset()
        {
            Clear();
            PlayerPrefs.prefs.Clear();
            Time.timeScale = 1;
            FrameTime = 0.02f;
            ScreenWidth = 1280;
            ScreenHeight = 720;
            SystemLanguage = SystemLanguage.English;
            MobilePlatform = false;
            SceneName = "";
            QuitRequested = false;
            OpenedUrls.Clear();
            Errors.Clear();
            Random.seed = 0;
        }

        /// <summary>Destroys every object of the scene.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy) Disable(go);
            // Ending the scene calls OnDisable on live scripts but never OnDestroy. Unity also
            // calls OnDestroy on each awoken script of a scene it unloads.
            foreach (GameObject go in objects) Kill(go);
            objects.Clear();
            destroyQueue.Clear();
            Physics.Reset();
            visible.Clear();
            keysHeld.Clear();
            keysDown.Clear();
            touches.Clear();
            click = null;
            hold = null;
            Drawn = new List<Drawn>();
            SceneRequested = null;
        }

        /// <summary>Builds a scene as a loaded scene file would: objects made in build get Awake when it ends.</summary>
        public static void Build(string sceneName, Action build)
        {
            Clear();
            SceneName = sceneName;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy) Activate(go);
        }

        /// <summary>A template object outside the scene, as a prefab asset is.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        /// <summary>A child object, part of a prefab when its parent is one.</summary>
        public static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, parent.prefab);
            go.transform.parent = parent.transform;
            return go;
        }

        public static void Step(int frames = 1)
        {
            for (int f = 0; f < frames; f++) Frame();
        }

        public static void Press(string key) { keysDown.Add(Key(key)); }
        public static void Press(KeyCode key) { Press(key.ToString()); }
        public static void Hold(string key, bool held)
        {
            if (held) keysHeld.Add(Key(key)); else keysHeld.Remove(Key(key));
        }
        public static void Hold(KeyCode key, bool held) { Hold(key.ToString(), held); }

        /// <summary>The touches of the coming frames (screen pixels, origin bottom left).</summary>
        public static void SetTouches(params Touch[] list) { touches = new List<Touch>(list); }

        /// <summary>A click at a GUI point (origin top left) for the next OnGUI pass.</summary>
        public static void Click(float x, float y) { click = new Vector2(x, y); }
        public static void Click(Rect r) { Click(r.x + r.width / 2, r.y + r.height / 2); }
        public static void HoldPointer(Vector2? point) { hold = point; }

        /// <summary>The first thing the last OnGUI pass drew with this text, or null.</summary>
        public static Drawn Find(string text)
        {
            return Drawn.Find(d => d.Text == text);
        }

        /// <summary>Clicks the first button drawn with this text in the last pass; false if none.</summary>
        public static bool ClickButton(string text)
        {
            Drawn d = Drawn.Find(x => x.Text == text && (x.Kind == "Button" || x.Kind == "RepeatButton"));
            if (d == null) return false;
            Click(d.Rect);
            return true;
        }

        public static string ScreenText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Drawn d in Drawn)
                if (d.Kind != "DrawTexture" && !string.IsNullOrEmpty(d.Text)) sb.AppendLine("  " + d);
            return sb.ToString();
        }

        internal static string Key(string key) { return key.Replace(" ", "").ToLowerInvariant(); }

        /// <summary>
        /// One frame runs, in order: Start, Update, one Physics.Step, the visibility check, a
        /// single OnGUI pass, and then the queued destroys. Unity does several things differently:
        /// it calls FixedUpdate and LateUpdate, which this loop never calls. It runs its physics
        /// steps before Update rather than after. It calls OnGUI once for each GUI event of a
        /// frame, not once.
        /// </summary>
        static void Frame()
        {
            List<Behaviour> pending;
            do
            {
                pending = Behaviours(b => !b.started && b.awoken);
                foreach (Behaviour b in pending)
                    if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
            } while (pending.Count > 0);

            foreach (Behaviour b in Behaviours(b => b.started))
                if (Live(b)) Call(b, "Update");

            Physics.Step();
            Visibility();

            drawing = new List<Drawn>();
            GUI.depth = 0;
            foreach (Behaviour b in Behaviours(b => b.started))
                if (Live(b)) Call(b, "OnGUI");
            Drawn = drawing;
            click = null;

            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            keysDown.Clear();
        }

        static bool Live(Behaviour b)
        {
            return !b.destroyed && b.enabledValue && b.gameObject.activeInHierarchy;
        }

        static List<Behaviour> Behaviours(Predicate<Behaviour> match)
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour && Live((Behaviour)c) && match((Behaviour)c)) list.Add((Behaviour)c);
            return list;
        }

        /// <summary>
        /// Here an object counts as visible when its position falls inside the screen of the main
        /// camera. Unity tests a Renderer's bounds against every camera, the editor's scene view
        /// included. An object without a Renderer gets no visibility messages in Unity.
        /// </summary>
        static void Visibility()
        {
            Camera cam = Camera.main;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                bool has = false;
                foreach (Component c in go.components)
                    if (c is MonoBehaviour && (Method(c.GetType(), "OnBecameVisible", 0) != null || Method(c.GetType(), "OnBecameInvisible", 0) != null)) has = true;
                if (!has) continue;
                bool now = false;
                if (cam != null)
                {
                    Vector3 p = cam.WorldToScreenPoint(go.transform.position);
                    now = p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
                }
                bool was;
                visible.TryGetValue(go, out was);
                if (now == was) continue;
                visible[go] = now;
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour) Call(c, now ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }

        internal static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform t in go.transform.children.ToArray()) Collect(t.gameObject, into);
        }

        /// <summary>Awake (once) and OnEnable for an object that has become active, and its children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !((Behaviour)c).awoken) Wake(c);
                else if (c is MonoBehaviour && ((Behaviour)c).enabledValue) Call(c, "OnEnable");
        }

        internal static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (!(c is MonoBehaviour) || b.awoken) return;
            b.awoken = true;
            Call(c, "Awake");
            if (b.enabledValue && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        static void Disable(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && ((Behaviour)c).enabledValue && ((Behaviour)c).awoken) Call(c, "OnDisable");
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        /// <summary>
        /// Destroying calls OnDisable where it applies, but no OnDestroy. Unity calls OnDestroy on
        /// an awoken script when the script or its object is destroyed.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject)
            {
                GameObject go = (GameObject)o;
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                {
                    if (g.activeInHierarchy) Disable(g);
                    Kill(g);
                    objects.Remove(g);
                }
                if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
            }
            else if (o is Component)
            {
                Component c = (Component)o;
                if (c is MonoBehaviour && ((Behaviour)c).enabledValue && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static MethodInfo Method(Type t, string name, int args)
        {
            string key = t.FullName + "." + name + "/" + args;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            m = null;
            foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
            methods[key] = m;
            return m;
        }

        internal static void Call(Component c, string name, params object[] args)
        {
            MethodInfo m = Method(c.GetType(), name, args.Length);
            if (m != null) Invoke(c, m, args.Length == 0 ? null : args);
        }

        /// <summary>As the engine does, an exception in one script is logged and the frame goes on.</summary>
        internal static void Invoke(Component c, MethodInfo m, object[] args)
        {
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Debug.LogError(inner.GetType().Name + " in " + c.GetType().Name + "." + m.Name + ": " + inner.Message);
            }
        }

        /// <summary>Fills serialized fields left null as the engine's loader does: strings, arrays, plain classes.</summary>
        internal static void FillSerialized(Component c)
        {
            // Only public fields are filled here. Unity's loader also fills private fields marked
            // SerializeField.
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
        }

        /// <summary>Copies an object and its children with every component's fields; references into the
        /// original's hierarchy point at the copy's. The copy is named "name(Clone)".</summary>
        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, null, map);
            root.nameValue = source.nameValue + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            root.transform.localPosition = position;
            root.transform.localRotation = rotation;
            if (!building)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(root, tree);
                foreach (GameObject g in tree)
                    if (g.activeInHierarchy) Activate(g);
            }
            return root;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.nameValue, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) { copy.transform.parentValue = parent; parent.children.Add(copy.transform); }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Copies every instance field, private and non-serialized ones included. Arrays get a
        /// shallow copy, with references remapped, and other objects, such as plain serializable
        /// class instances, are shared between original and copy. Unity's Instantiate copies only
        /// serialized fields and gives the copy its own instances of serializable classes. It
        /// leaves non-serialized fields at their initial values.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.Name == "awoken" || f.Name == "started") continue;
                    object v = f.GetValue(from);
                    if (v is Object && map.ContainsKey((Object)v)) v = map[(Object)v];
                    else if (v is Array)
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                        {
                            object e = a.GetValue(i);
                            if (e is Object && map.ContainsKey((Object)e)) a.SetValue(map[(Object)e], i);
                        }
                        v = a;
                    }
                    f.SetValue(to, v);
                }
        }
    }
}
