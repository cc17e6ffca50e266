// Stand-in for the Unity engine's player loop, for the host program (example/ and tests/): it
// builds scenes through SceneBuilder, runs frames (Start, Update, FixedUpdate, coroutines,
// Invokes, then a pending scene load), copies GameObjects and destroys them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each Step moves time on by exactly this step times timeScale. Unity's deltaTime follows
        /// the real length of each frame instead.
        /// </summary>
        public const float FrameStep = 0.02f;
        /// <summary>The host builds the named scene's objects; their Awake runs once it returns.</summary>
        public static Action<string> SceneBuilder;
        public static bool Quitting;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string name;
            public double until;
            public int frame;
        }

        private class Pending
        {
            public MonoBehaviour owner;
            public string name;
            public double at;
        }

        private static readonly List<GameObject> live = new List<GameObject>();
        private static List<Component> pendingAwake = new List<Component>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Pending> invokes = new List<Pending>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static bool building;
        private static bool assets;
        private static int frame;
        private static double clock;
        internal static string pendingScene;
        internal static string sceneName = "";

        public static IReadOnlyList<GameObject> Objects
        {
            get { return live.ToArray(); }
        }

        /// <summary>Builds an asset (a prefab): no Awake, no frames, kept until copied.</summary>
        public static GameObject Asset(Func<GameObject> build)
        {
            assets = true;
            try
            {
                return build();
            }
            finally
            {
                assets = false;
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in live.ToArray())
                DestroyObject(go);
            routines.Clear();
            invokes.Clear();
            pendingAwake.Clear();
            pendingScene = null;
            sceneName = "";
            clock = 0;
            Time.timeScale = 1;
            Quitting = false;
        }

        public static void Step()
        {
            frame++;
            clock += Time.deltaTime;
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in live.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb)
                        behaviours.Add(mb);
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Message(mb, "Start");
                }
            }
            // Here FixedUpdate runs once per frame, after Update, even at a timeScale of 0. Unity
            // runs it zero or more times before Update, and not at all at timeScale 0. LateUpdate,
            // OnEnable and OnDisable are never sent here.
            foreach (string message in new[] { "Update", "FixedUpdate" })
            {
                foreach (MonoBehaviour mb in behaviours)
                {
                    if (mb.started && Runs(mb))
                        Message(mb, message);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r))
                    continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < frame && clock >= r.until)
                    Advance(r);
            }
            foreach (Pending call in invokes.ToArray())
            {
                if (clock < call.at)
                    continue;
                invokes.Remove(call);
                if (!call.owner.destroyed)
                    Message(call.owner, call.name);
            }
            if (pendingScene != null)
                LoadScene();
        }

        private static bool Runs(MonoBehaviour mb)
        {
            return mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        private static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in live.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                    DestroyObject(go);
            }
            sceneName = name;
            building = true;
            try
            {
                SceneBuilder?.Invoke(name);
            }
            finally
            {
                building = false;
            }
            AwakePending();
        }

        private static void AwakePending()
        {
            List<Component> awaiting = pendingAwake;
            pendingAwake = new List<Component>();
            foreach (Component c in awaiting)
                Awake(c);
        }

        internal static void Register(GameObject go)
        {
            go.asset = assets;
            if (!assets)
                live.Add(go);
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.asset)
                return;
            if (building)
                pendingAwake.Add(c);
            else
                Awake(c);
        }

        private static void Awake(Component c)
        {
            // Awake runs even when the GameObject is inactive. Unity waits until the object is
            // first activated.
            if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
            {
                mb.awoken = true;
                Message(mb, "Awake");
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = Array.Find(t.GetMethods(flags), m => m.Name == name && m.GetParameters().Length <= 1);
            methods[(type, name)] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo m, object value)
        {
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            // Exceptions pass straight out, so one failing message ends the whole Step. Unity logs
            // the exception and goes on with the other scripts.
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        private static void Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m != null)
                Call(mb, m, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
                return;
            var r = new Routine { owner = owner, steps = steps, name = name };
            routines.Add(r);
            Advance(r);
        }

        private static void Advance(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            // Only WaitForSeconds delays a routine. Anything else it yields waits one frame,
            // including a nested IEnumerator, which Unity would run to its end first. The 1e-6
            // margin guards against float rounding: ten 0.02 steps toward a 0.2 s wait should
            // still count as due.
            r.until = r.steps.Current is WaitForSeconds wait ? clock + wait.seconds - 1e-6 : clock;
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == name);
        }

        internal static void Invoke(MonoBehaviour owner, string name, float time)
        {
            invokes.Add(new Pending { owner = owner, name = name, at = clock + time - 1e-6 });
        }

        internal static void DestroyObject(GameObject go)
        {
            if (go.destroyed)
                return;
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray())
                DestroyObject(child.gameObject);
            foreach (Component c in go.components.ToArray())
                DestroyComponent(c);
            go.transform.parent = null;
            live.Remove(go);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
            {
                mb.destroyed = true;
                Message(mb, "OnDestroy");
            }
            c.destroyed = true;
            if (!(c is Transform))
                c.gameObject.components.Remove(c);
        }

        /// <summary>
        /// Copies a GameObject tree: components are made anew, their public and [SerializeField]
        /// fields copied, references into the tree pointed at the copies; then Awake on the copies.
        /// </summary>
        internal static void Clone(GameObject source, Dictionary<Object, Object> map)
        {
            CloneTree(source, map, null);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            }
            foreach (Object o in map.Values)
            {
                if (o is MonoBehaviour mb)
                    Added(mb);
            }
        }

        private static void CloneTree(GameObject source, Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            var to = (RectTransform)copy.transform;
            var from = (RectTransform)source.transform;
            to.localPosition = from.localPosition;
            to.localEulerAngles = from.localEulerAngles;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            to.SetParent(parent, false);
            map[source] = copy;
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                var made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map, to);
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b)
                ((Behaviour)to).enabled = b.enabled;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    // Public fields are copied even when marked NonSerialized, which Unity skips.
                    // Private fields are copied only with SerializeField.
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// Only Object references and arrays of Objects point at the copies. Every other value,
        /// such as a List or a plain class instance, is shared with the source, where Unity's
        /// Instantiate gives the copy its own serialized copy.
        /// </summary>
        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy))
                return copy;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var mapped = (Array)array.Clone();
                for (int i = 0; i < mapped.Length; i++)
                    mapped.SetValue(Remap(mapped.GetValue(i), map), i);
                return mapped;
            }
            return value;
        }
    }
}
