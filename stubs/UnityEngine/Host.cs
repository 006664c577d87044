// Stand-in for the part of the Unity engine that runs a game: scene loads, messages sent by name
// in Unity's order, frames on fixed game time, Invoke and coroutines, Instantiate and Destroy,
// prefabs and resources. Not Unity: a plain host written from the engine's public documentation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 1f / 30f;

        /// <summary>The builder of each scene, by build index.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        /// <summary>What Resources.Load finds, by name.</summary>
        public static readonly Dictionary<string, Object> ResourceFiles = new Dictionary<string, Object>();
        /// <summary>What a player saw or heard since the host last cleared it.</summary>
        public static readonly List<string> Events = new List<string>();
        public static bool HasQuit { get; internal set; }
        public static int FrameCount { get; private set; }
        /// <summary>The frame at whose end the last scene was loaded.</summary>
        public static int LoadedAtFrame { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AudioSource> startedSounds = new List<AudioSource>();
        internal static readonly List<(AudioSource source, AudioClip clip)> oneShots = new List<(AudioSource, AudioClip)>();
        static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static int pendingScene = -1;
        internal static KeyCode pressedKey, keyDown;

        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at, repeat;
        }

        public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(g => !g.destroyed).ToList(); } }

        /// <summary>Forgets every scene, prefab, setting and event, as a new run of the program.</summary>
        public static void Reset()
        {
            Unload();
            Scenes.Clear(); ResourceFiles.Clear(); Events.Clear();
            HasQuit = false; FrameCount = 0; pendingScene = -1; pressedKey = keyDown = KeyCode.None;
            Time.time = 0; Time.timeScale = 1; Time.deltaTime = Step;
            AudioListener.volume = 1;
            Application.loadedLevel = 0; Application.platform = RuntimePlatform.Android;
            PlayerPrefs.Open(null);
            AdMob.Reset();
        }

        /// <summary>Takes an object and its children out of the scene: a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in Hierarchy(go)) { g.isPrefab = true; objects.Remove(g); }
            return go;
        }

        /// <summary>Loads a scene now: the old one goes, the builder runs, then Awake and OnEnable.</summary>
        public static void LoadScene(int index)
        {
            Unload();
            Application.loadedLevel = index;
            LoadedAtFrame = FrameCount;
            building = true;
            try { Scenes[index](); }
            finally { building = false; }
            Events.Add("scene " + index + " loaded");
            Activate(objects.Where(g => g.activeInHierarchy).ToList());
        }

        static void Unload()
        {
            // The old scene's objects are marked destroyed without OnDisable or OnDestroy, both of
            // which Unity sends when a scene unloads.
            foreach (GameObject g in objects.ToList()) Kill(g);
            invokes.Clear(); coroutines.Clear(); startedSounds.Clear(); oneShots.Clear(); doomed.Clear(); touching.Clear();
        }

        public static void PressKey(KeyCode key) { pressedKey = key; }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step) && !HasQuit; i++) Frame();
        }

        /// <summary>One frame: Start, Update, time, invokes, coroutines, physics, destroys, a scene load.</summary>
        public static void Frame()
        {
            FrameCount++;
            keyDown = pressedKey;
            pressedKey = KeyCode.None;
            // deltaTime is the fixed Step scaled by timeScale: 1/30 at scale 1 and 0 when paused,
            // while Unity measures the real length of each frame.
            Time.deltaTime = Step * Time.timeScale;
            List<MonoBehaviour> behaviours = Behaviours(objects);
            foreach (MonoBehaviour mb in behaviours)
                if (Running(mb) && !mb.started) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in behaviours)
                if (Running(mb) && mb.started) Send(mb, "Update");
            Time.time += Time.deltaTime;
            RunInvokes();
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.resumeFrame < FrameCount && c.resumeAt <= Time.time) Advance(c);
            coroutines.RemoveAll(c => c.done);
            // Physics and trigger messages come after Update, invokes and coroutines here, while
            // Unity runs its physics step and OnTrigger messages before Update.
            Physics.Simulate(Time.deltaTime);
            Touches();
            // The listener's volume applies when the frame's sound is mixed, at its end.
            foreach (var shot in oneShots)
                if (shot.source == null ? AudioListener.volume > 0 : shot.source.heard) Events.Add("sound: " + shot.clip.name);
            oneShots.Clear();
            foreach (AudioSource source in startedSounds.ToList())
                if (source.startFrame < FrameCount) { startedSounds.Remove(source); if (source.heard) Events.Add("sound: " + source.clip.name); }
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) { doomed.Remove(d); DestroyNow(d.target); }
            keyDown = KeyCode.None;
            if (pendingScene >= 0) { int scene = pendingScene; pendingScene = -1; LoadScene(scene); }
        }

        /// <summary>Calls a method by name, public or not, as Unity sends a message; false if none.</summary>
        public static bool Call(Component target, string method, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), method, args.Length);
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                // As the engine does, an exception in a script is logged and the game goes on.
                Events.Add("error in " + target.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name);
                Debug.Log(e.InnerException);
            }
            return true;
        }

        internal static void Send(MonoBehaviour mb, string method, params object[] args) { Call(mb, method, args); }

        static MethodInfo Method(Type type, string name, int arity)
        {
            if (methods.TryGetValue((type, name + arity), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arity);
            return methods[(type, name + arity)] = found;
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static bool Live(GameObject go) { return !building && !go.isPrefab && !go.destroyed; }

        static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy; }

        internal static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> gos)
        {
            return gos.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static List<GameObject> Hierarchy(GameObject go)
        {
            var all = new List<GameObject> { go };
            foreach (Transform child in go.transform.children) all.AddRange(Hierarchy(child.gameObject));
            return all;
        }

        /// <summary>Awake for the behaviours not yet awake, then OnEnable for the enabled ones.</summary>
        internal static void Activate(IEnumerable<GameObject> gos)
        {
            List<GameObject> list = gos.Where(g => Live(g) && g.activeInHierarchy).ToList();
            foreach (MonoBehaviour mb in Behaviours(list))
                if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            foreach (MonoBehaviour mb in Behaviours(list))
                if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
            foreach (AudioSource source in list.SelectMany(g => g.components.OfType<AudioSource>()))
                if (source.enabled && source.playOnAwake) source.Play();
        }

        internal static void Deactivate(IEnumerable<GameObject> gos)
        {
            foreach (MonoBehaviour mb in Behaviours(gos))
                if (mb.enabled && mb.awoken) Send(mb, "OnDisable");
            foreach (Coroutine c in coroutines) if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = mb, method = method, at = Time.time + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            while (true)
            {
                Invocation due = invokes.Where(i => i.at <= Time.time + 1e-4f).OrderBy(i => i.at).FirstOrDefault();
                if (due == null) return;
                if (due.repeat >= 0) due.at += Math.Max(due.repeat, Step);
                else invokes.Remove(due);
                if (!due.owner.destroyed) Send(due.owner, due.method);
            }
        }

        internal static void Advance(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext()) { c.done = true; return; }
            c.resumeFrame = FrameCount;
            // Any yielded value other than WaitForSeconds resumes on the next frame, so a yielded
            // nested coroutine or WaitForEndOfFrame is not waited on as Unity would.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        internal static void ScheduleDestroy(Object target, float seconds)
        {
            // While a scene is being built, or for a prefab, Destroy acts at once, while Unity
            // always delays destruction until after the current Update loop.
            if (target is GameObject go && (building || go.isPrefab)) { DestroyNow(go); return; }
            doomed.Add((target, Time.time + seconds));
        }

        static void DestroyNow(Object target)
        {
            if (target == null) return;
            if (target is GameObject go)
            {
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                Kill(go);
            }
            else target.destroyed = true;
        }

        /// <summary>
        /// Destroying sends no OnDisable or OnDestroy here, unlike Unity, and invokes and
        /// coroutines of the dead behaviours stop at once.
        /// </summary>
        static void Kill(GameObject go)
        {
            foreach (GameObject g in Hierarchy(go))
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            invokes.RemoveAll(i => i.owner.destroyed);
            foreach (Coroutine c in coroutines) if (c.owner.destroyed) c.done = true;
        }

        /// <summary>Copies an object with its children into the scene; references inside its hierarchy
        /// point at the copies.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(original, null, map);
            root.name = original.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields(pair.Key, pair.Value, map);
            return root;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null) { copy.transform.parent = parent; }
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                var made = (Component)Activator.CreateInstance(c.GetType(), true);
                made.owner = copy;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in original.transform.children.ToList()) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            // Only public fields are copied, and lists, or arrays of non-Object values, are shared
            // with the original, while Unity's Instantiate also copies fields marked
            // SerializeField and gives the copy its own serialized lists and arrays.
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copied = (Array)array.Clone();
                for (int i = 0; i < copied.Length; i++) copied.SetValue(Remap(copied.GetValue(i), map), i);
                return copied;
            }
            return value;
        }

        /// <summary>Sends OnTriggerEnter and OnTriggerExit to both objects when a trigger meets or leaves
        /// another collider.</summary>
        static void Touches()
        {
            List<Collider> colliders = Physics.Live().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // A pair counts whenever one collider is a trigger and they have different
                    // roots, with no Rigidbody check, while Unity sends trigger messages only when
                    // one of the two has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && a.transform.root != b.transform.root && Physics.Overlap(a, b)) now.Add((a, b));
                }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Tell(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed).ToList()) Tell(pair, "OnTriggerExit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Tell((Collider a, Collider b) pair, string message)
        {
            foreach (MonoBehaviour mb in Behaviours(new[] { pair.a.gameObject })) Send(mb, message, pair.b);
            foreach (MonoBehaviour mb in Behaviours(new[] { pair.b.gameObject })) Send(mb, message, pair.a);
        }

        internal static void Load(int index) { pendingScene = index; }
    }
}
