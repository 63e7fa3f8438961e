// Part of the plain stand-in of the Unity engine: the frame loop (Engine) that the host and the tests call,
// the lifecycle messages by reflection, Instantiate's cloning, serialized defaults, and Time, Random,
// Input, Screen, Cursor, Application, Debug, the attributes and the UnityEngine.SceneManagement namespace (only imported).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The frame loop. The host and the tests call Frame/Run; Reset clears the world.</summary>
    public static class Engine
    {
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static bool orderDirty;
        static float fixedAccumulator;
        /// <summary>Unscaled length of one frame: one FixedUpdate step a frame at timeScale 1.</summary>
        public const float FrameTime = 0.02f;
        /// <summary>Script execution order, as the project settings set it: lower runs first, default 0.</summary>
        public static readonly Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;
        /// <summary>The exceptions thrown by the scripts' messages, as the engine's console lists them.</summary>
        public static readonly List<string> Errors = new List<string>();

        internal static void Register(MonoBehaviour b) { behaviours.Add(b); orderDirty = true; }

        static int Order(MonoBehaviour b)
        {
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                if (ExecutionOrder.TryGetValue(t, out int o)) return o;
            return 0;
        }

        static List<MonoBehaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed || ReferenceEquals(b.owner, null) || b.owner.destroyed);
            if (orderDirty)
            {
                var sorted = behaviours.Select((b, i) => new { b, i }).OrderBy(x => Order(x.b)).ThenBy(x => x.i).Select(x => x.b).ToList();
                behaviours.Clear(); behaviours.AddRange(sorted);
                orderDirty = false;
            }
            return behaviours.ToList();
        }

        static bool Runs(MonoBehaviour b) { return b.awoken && !b.destroyed && !b.destroyQueued && b.enabled && b.IsAlive && b.gameObject.activeInHierarchy; }

        /// <summary>Start for the components that have not started, as the next frame begins (before input is handled).</summary>
        public static void StartPending()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour b in Live())
                    if (!b.started && Runs(b)) { b.started = true; any = true; Lifecycle.Call(b, "Start"); }
            }
        }

        /// <summary>One frame: Start for new components, FixedUpdate steps that follow Time.timeScale, Update, LateUpdate, then deferred destroys.</summary>
        public static void Frame()
        {
            // Each frame moves the clocks on by the fixed FrameTime, not by measured time as in
            // Unity, where deltaTime is the real time since the last frame. So a given number of
            // frames always gives the same times.
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += FrameTime;
            StartPending();
            fixedAccumulator += Time.deltaTime;
            while (Time.timeScale > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.fixedTime += Time.fixedDeltaTime;
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Live()) if (Runs(b) && b.started) Lifecycle.Call(b, "FixedUpdate");
                Time.deltaTime = frameDelta;
            }
            StartPending();
            foreach (MonoBehaviour b in Live()) if (Runs(b) && b.started) Lifecycle.Call(b, "Update");
            foreach (MonoBehaviour b in Live()) if (Runs(b) && b.started) Lifecycle.Call(b, "LateUpdate");
            EndFrame();
            Input.EndFrame();
        }

        public static void Run(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Frame(); }

        /// <summary>Carries out the Destroy calls made so far, as the end of a frame does.</summary>
        public static void EndFrame()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) if (!o.destroyed) o.DestroyNow();
            }
        }

        /// <summary>Destroys every object and resets time, input and the execution order.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) if (go.transform != null && go.transform.parentTransform == null) go.DestroyNow();
            GameObject.all.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            ExecutionOrder.Clear();
            QuitRequested = false;
            Errors.Clear();
            fixedAccumulator = 0;
            Time.timeScale = 1; Time.time = 0; Time.fixedTime = 0; Time.unscaledTime = 0; Time.deltaTime = 0;
            Input.Clear();
        }

        /// <summary>The root objects of the scene, in creation order.</summary>
        public static GameObject[] Roots() { return GameObject.all.Where(g => !g.destroyed && g.transform.parentTransform == null).ToArray(); }
    }

    /// <summary>Calls the lifecycle messages by name: the most-derived declaration, private ones included.</summary>
    internal static class Lifecycle
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (m != null) break;
            }
            cache[(type, name)] = m;
            return m;
        }

        /// <summary>Calls the message; as in the engine, an exception is logged and the frame goes on.</summary>
        internal static void Call(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) return;
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e)
            {
                Engine.Errors.Add(c.GetType().Name + "." + name + ": " + e.InnerException);
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>Awake, then OnEnable if enabled: a component comes alive on an active object.</summary>
        internal static void Wake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            if (c is MonoBehaviour mb) Engine.Register(mb);
            Call(c, "Awake");
            if (c is Behaviour b && b.enabled && c.IsAlive && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        /// <summary>The object became active in the hierarchy: wakes or enables the components below it.</summary>
        internal static void Activate(GameObject root)
        {
            foreach (GameObject go in root.Subtree(false))
                foreach (Component c in go.components.ToArray())
                {
                    if (!go.activeInHierarchy) break;
                    if (!c.awoken) Wake(c);
                    else if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
                }
        }
    }

    /// <summary>What the engine's serialization gives a new component: empty lists and arrays, [Serializable] objects, "" strings.</summary>
    internal static class SerializedDefaults
    {
        internal static bool IsSerializedField(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsNotSerialized) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (IsSerializedField(f)) yield return f;
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t != typeof(string)
                && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        internal static void Fill(object target, int depth = 0)
        {
            if (target == null || depth > 7) return;
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type t = f.FieldType;
                object v = f.GetValue(target);
                if (v != null) { if (IsSerializableClass(t) && depth < 7) Fill(v, depth + 1); continue; }
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (IsList(t)) f.SetValue(target, Activator.CreateInstance(t));
                else if (IsSerializableClass(t) && depth < 7)
                {
                    object o = Activator.CreateInstance(t, true);
                    Fill(o, depth + 1);
                    f.SetValue(target, o);
                }
            }
        }
    }

    /// <summary>Instantiate: clones a hierarchy with its components, deep-copies serialized data, remaps references inside the clone.</summary>
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Tuple<Vector3, Quaternion> place)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is GameObject g ? g : original is Component c ? c.gameObject : null;
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneObject(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map);
                else if (pair.Key is Transform st) CopyFields(st, pair.Value, map);
            foreach (var pair in map) if (pair.Value is Component cc && !(cc is Transform)) SerializedDefaults.Fill(cc);
            Transform ct = clone.transform;
            if (parent != null) ct.SetParentSilently(parent);
            if (place != null) { ct.position = place.Item1; ct.rotation = place.Item2; }
            else if (parent == null || worldSpace) { ct.position = source.transform.position; ct.rotation = source.transform.rotation; }
            if (clone.activeInHierarchy) Lifecycle.Activate(clone);
            return (Object)map[original];
        }

        static GameObject CloneObject(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true);
            map[src] = go;
            go.layer = src.layer; go.tag = src.tag; go.isStatic = src.isStatic;
            if (!src.activeSelf) go.SetActiveSilently(false);
            foreach (Component c in src.components)
            {
                if (c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachComponent(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cgo = CloneObject(child.gameObject, map);
                cgo.transform.SetParentSilently(go.transform);
            }
            return go;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static IEnumerable<FieldInfo> CopiedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsNotSerialized || f.IsLiteral) continue;
                    if (IsEngineType(t) ? f.IsInitOnly : !SerializedDefaults.IsSerializedField(f)) continue;
                    yield return f;
                }
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in CopiedFields(src.GetType()))
                f.SetValue(dst, CloneValue(f.GetValue(src), map, IsEngineType(f.DeclaringType)));
        }

        static object CloneValue(object v, Dictionary<object, object> map, bool engine)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (v is Delegate d)
            {
                if (d.Target is Object target && map.TryGetValue(target, out object mt) && d.GetInvocationList().Length == 1)
                    return Delegate.CreateDelegate(t, mt, d.Method);
                return d;
            }
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CloneValue(a.GetValue(i), map, engine), i);
                return copy;
            }
            if (v is IList list && t.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object e in list) copy.Add(CloneValue(e, map, engine));
                return copy;
            }
            if (v is IDictionary dict)
            {
                var copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict) copy[e.Key] = CloneValue(e.Value, map, engine);
                return copy;
            }
            if (engine || SerializedDefaults.IsSerializableClass(t))
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }
    }

    public partial class GameObject
    {
        internal void SetActiveSilently(bool value) { activeSelfValue = value; }
    }

    public partial class Transform
    {
        internal void SetParentSilently(Transform p)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
    }

    /// <summary>Seedable generator with Unity's ranges: int max exclusive (max &lt;= min gives min), float inclusive.</summary>
    public static class Random
    {
        static uint s0, s1, s2, s3;
        static Random() { InitState(Environment.TickCount); }

        public static void InitState(int seed)
        {
            s0 = (uint)seed;
            s1 = s0 * 1812433253u + 1;
            s2 = s1 * 1812433253u + 1;
            s3 = s2 * 1812433253u + 1;
        }

        static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1; s1 = s2; s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        /// <summary>A float in [0, 1], both ends included.</summary>
        public static float value { get { return (Next() & 0x7FFFFF) / (float)0x7FFFFF; } }
        public static float Range(float min, float max) { return min + (max - min) * value; }
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return min + (int)(Next() % (uint)(max - min));
        }
    }

    /// <summary>Keys for one frame and the mouse position, fed by the host or a test before Engine.Frame; no mouse button is ever down.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        /// <summary>Key is down in the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); held.Add(key); }
        /// <summary>A key name as Unity's string overloads take it ("1", "escape", "a", "left shift") or a KeyCode name.</summary>
        public static KeyCode ParseKey(string name)
        {
            string n = name.Trim().ToLowerInvariant();
            if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
            switch (n)
            {
                case "-": return KeyCode.Minus;
                case "=": return KeyCode.Equals;
                case "left shift": return KeyCode.LeftShift;
                case "right shift": return KeyCode.RightShift;
                case "enter": return KeyCode.Return;
            }
            return (KeyCode)Enum.Parse(typeof(KeyCode), n.Replace(" ", ""), true);
        }
        internal static void EndFrame() { down.Clear(); held.Clear(); }
        internal static void Clear() { EndFrame(); mousePosition = new Vector3(0, 0, 0); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return down.Contains(ParseKey(name)); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButton(int button) { return false; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 and writable here, whereas Unity reports the actual window size
        /// through read-only properties.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        /// <summary>
        /// The empty body changes nothing; Unity swaps the cursor image.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class Application
    {
        /// <summary>Set by the host or a test: the Assets folder.</summary>
        public static string dataPath = "";
        /// <summary>Set by the host or a test: where the game saves.</summary>
        public static string persistentDataPath = "";
        /// <summary>
        /// Always false, whereas Unity returns true when the game runs inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Always true, whereas Unity returns false in edit mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Only sets the flag that Engine.Run checks before each frame; Unity closes the player and
        /// ignores the call in the editor.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to the standard error stream instead of Unity's console and player log;
        /// LogException passes the whole exception text through here.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogException(Exception exception) { Log(exception); }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class HelpURLAttribute : Attribute { public HelpURLAttribute(string url) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public abstract class PropertyAttribute : Attribute { }
    /// <summary>
    /// Header, Tooltip, Space and TextArea discard their arguments, whereas Unity keeps them in
    /// public fields for the inspector.
    /// </summary>
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height) { } }
    public class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute(int minLines, int maxLines) { } }
}

namespace UnityEngine.SceneManagement
{
    internal static class Placeholder { }
}
