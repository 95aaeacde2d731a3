// Stand-in for the Unity engine (not rebuilt): the player loop, message calls by name, Instantiate's
// copy, destroys and scene loads. EngineHost is the part only a host program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static List<GameObject> created;
        internal static int suspended;
        internal static string activeScene = "", pendingScene;
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Method(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        internal static bool Call(Component c, string name, object arg, bool hasArg)
        {
            MethodInfo m = c is MonoBehaviour ? Method(c.GetType(), name, hasArg ? 1 : 0) : null;
            if (m == null) return false;
            Type pt = hasArg ? m.GetParameters()[0].ParameterType : null;
            if (arg is string s && pt != typeof(string) && pt != typeof(object))
                arg = pt.IsEnum ? Enum.Parse(pt, s) : Convert.ChangeType(s, pt, System.Globalization.CultureInfo.InvariantCulture);
            try { m.Invoke(c, hasArg ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogError(c.GetType().Name + "." + name + ": " + e.InnerException); }
            return true;
        }

        internal static bool Send(GameObject go, string name, object arg, bool hasArg)
        {
            bool found = false;
            foreach (Component c in go.components.ToArray()) found |= Call(c, name, arg, hasArg);
            return found;
        }

        internal static Component NewComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.go = go;
            go.components.Add(c);
            foreach (FieldInfo f in Serialized(type))
                if (f.GetValue(c) == null)
                {
                    if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (IsList(f.FieldType)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
            return c;
        }

        // Awake, OnEnable and OnDisable follow activeInHierarchy and enabled, as the engine's do.
        internal static void Refresh(GameObject go)
        {
            if (suspended > 0 || go.destroyed || go.isAsset) return;
            bool act = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || c.destroyed || go.destroyed) continue;
                if (act && !b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
                bool run = go.activeInHierarchy && b.enabledField && !go.destroyed;
                if (run == b.running) continue;
                b.running = run;
                // An enabled, active renderer always counts as visible here, whereas Unity sends
                // OnBecameVisible only when some camera sees the renderer.
                if (c is Renderer) Send(go, run ? "OnBecameVisible" : "OnBecameInvisible", null, false);
                else Call(b, run ? "OnEnable" : "OnDisable", null, false);
            }
            if (!go.activeInHierarchy)
                foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>()) m.coroutines.Clear();
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void Advance(MonoBehaviour owner, Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(owner.GetType().Name + " coroutine: " + e); more = false; }
            if (!more) { owner.coroutines.Remove(co); return; }
            // Any yielded value other than WaitForSeconds resumes on the next frame, including
            // null, true, a nested coroutine or an AsyncOperation; Unity waits for a nested
            // coroutine or a load to finish.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.timeAsDouble + w.seconds : 0;
            co.resumeFrame = Time.frameCount + 1;
        }

        static IEnumerable<Behaviour> Running()
        {
            return live.ToArray().SelectMany(g => g.components.ToArray()).OfType<Behaviour>().Where(b => b.running).ToList();
        }

        internal static void Frame()
        {
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; Load(s); }
            foreach (AsyncOperation op in loads.ToArray()) op.Tick();
            foreach (Behaviour b in Running()) if (!b.started && b.running && !b.destroyed) { b.started = true; Call(b, "Start", null, false); }
            // FixedUpdate and the physics step run exactly once a frame, whatever Time.deltaTime
            // is; Unity runs them zero or more times a frame on its fixed timestep.
            foreach (Behaviour b in Running()) if (b.started && b.running && !b.destroyed) Call(b, "FixedUpdate", null, false);
            Physics.Step();
            // No LateUpdate is sent; Unity calls it after Update every frame.
            foreach (Behaviour b in Running()) if (b.started && b.running && !b.destroyed) Call(b, "Update", null, false);
            foreach (MonoBehaviour m in live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                foreach (Coroutine co in m.coroutines.ToArray())
                    if (m.coroutines.Contains(co) && Time.timeAsDouble >= co.resumeAt - 1e-9 && Time.frameCount >= co.resumeFrame) Advance(m, co);
            foreach (var d in destroyQueue.ToArray())
                if (d.Value <= Time.timeAsDouble + 1e-9) { destroyQueue.Remove(d); DestroyNow(d.Key); }
            Time.frameCount++;
            Time.timeAsDouble += Time.deltaTime;
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                go.activeSelfField = false;
                Refresh(go);
                MarkDestroyed(go);
                go.transform.SetParentRaw(null);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is Behaviour b && b.running) Call(c, "OnDisable", null, false);
                Call(c, "OnDestroy", null, false);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
            foreach (Component c in go.components.ToArray()) if (c is Behaviour b && b.awoken) Call(c, "OnDestroy", null, false);
            foreach (Component c in go.components) { c.destroyed = true; Object.all.Remove(c.GetInstanceID()); }
            go.destroyed = true;
            Object.all.Remove(go.GetInstanceID());
            live.Remove(go);
        }

        internal static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
            foreach (GameObject g in live.ToArray()) if (g.transform.parentField == null && !g.persistent) DestroyNow(g);
            loads.Clear();
            activeScene = name;
            Build(build);
        }

        internal static void Build(Action build)
        {
            suspended++;
            try { build(); }
            finally { suspended--; }
            foreach (GameObject g in live.ToArray()) if (g.transform.parentField == null) Refresh(g);
        }

        // Instantiate: copies the hierarchy and its serialized fields; references inside it point at the copies.
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(src, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform))
                {
                    foreach (FieldInfo f in Serialized(from.GetType())) f.SetValue(pair.Value, CopyValue(f.GetValue(from), map));
                    if (from is Behaviour b) ((Behaviour)pair.Value).enabledField = b.enabledField;
                }
            if (parent != null) copy.transform.SetParentRaw(parent);
            copy.transform.position = position ?? src.transform.position;
            copy.transform.rotation = rotation ?? src.transform.rotation;
            Refresh(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, while Unity's Instantiate appends "(Clone)" to it.
            GameObject dst = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            dst.activeSelfField = src.activeSelfField;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
                if (!(c is Transform)) map[c] = NewComponent(dst, c.GetType());
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, map).transform.SetParentRaw(dst.transform);
            return dst;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array a)
            {
                Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map), i);
                return r;
            }
            if (v is IList list)
            {
                IList r = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) r.Add(CopyValue(e, map));
                return r;
            }
            object n = Activator.CreateInstance(v.GetType());
            foreach (FieldInfo f in Serialized(v.GetType())) f.SetValue(n, CopyValue(f.GetValue(v), map));
            return n;
        }

        internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        // The fields the engine serializes: public or [SerializeField], not static, not [NonSerialized].
        internal static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    Type ft = f.FieldType.IsArray ? f.FieldType.GetElementType() : IsList(f.FieldType) ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
                    if (typeof(Delegate).IsAssignableFrom(ft)) continue;
                    if (ft.IsClass && ft != typeof(string) && !typeof(Object).IsAssignableFrom(ft) && (!ft.IsDefined(typeof(SerializableAttribute), false) || ft.IsGenericType || ft.Namespace == "System")) continue;
                    yield return f;
                }
        }
    }

    /// <summary>The calls that only a host program makes: it plays the part of Unity's editor and player.</summary>
    public static class EngineHost
    {
        public static void RegisterScene(string name, Action builder) { Engine.scenes[name] = builder; }
        public static void RegisterResource(string path, Object asset) { Engine.resources[path] = asset; }

        /// <summary>Runs build; every GameObject it creates becomes a prefab or asset, outside the loop.</summary>
        public static void BuildAssets(Action build)
        {
            Engine.created = new List<GameObject>();
            Engine.suspended++;
            try { build(); }
            finally
            {
                Engine.suspended--;
                foreach (GameObject g in Engine.created) { g.isAsset = true; Engine.live.Remove(g); }
                Engine.created = null;
            }
        }

        public static void Frame() { Engine.Frame(); }
        public static void Run(float seconds) { for (double end = Time.timeAsDouble + seconds - 1e-9; Time.timeAsDouble < end;) Engine.Frame(); }
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
        /// <summary>A live object by name or path, active or not; an active one first.</summary>
        public static GameObject Find(string name)
        {
            GameObject[] all = Engine.live.Where(g => g.name == name || g.transform.parent != null && g.transform.parent.name + "/" + g.name == name).ToArray();
            return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
        }
        /// <summary>Sends a message to every component of the object; false when none has the method.</summary>
        public static bool Send(GameObject target, string method, object arg) { return Engine.Send(target, method, arg, arg != null); }
    }
}
