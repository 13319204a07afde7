// Stand-in for the Unity engine's player loop, and the host hooks through which example/ plays the
// host's part: it registers scenes and prefabs, feeds keys and axes, and steps frames of 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        const double Eps = 1e-6;

        internal record Scene(string Name, Action Build);
        internal record Pending(MonoBehaviour Owner, string Method, double Due)
        {
            public int Frame = frame;
        }
        internal class Routine
        {
            public readonly MonoBehaviour Owner;
            public readonly IEnumerator It;
            public double Until;
            public int Frame;
            public Routine(MonoBehaviour owner, IEnumerator it) { Owner = owner; It = it; }
        }

        internal static readonly List<Scene> scenes = new List<Scene>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        internal static int frame, pendingLevel = -1;
        static bool building;

        public static bool Quit { get; internal set; }

        public static void AddScene(string name, Action build) => scenes.Add(new Scene(name, build));

        // A prefab is a template kept outside the scene: never found, updated or hit.
        public static GameObject Prefab(GameObject template)
        {
            foreach (var t in Subtree(template.transform))
            {
                t.gameObject.template = true;
                objects.RemoveAll(g => ReferenceEquals(g, t.gameObject));
            }
            return template;
        }

        public static void AddResource(string name, GameObject template) => resources[name] = Prefab(template);

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) Input.wanted.Add(key);
            else Input.wanted.Remove(key);
        }

        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        public static IEnumerable<GameObject> ActiveObjects => objects.Where(g => g.activeInHierarchy).ToArray();

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Quit; i--) Frame();
        }

        public static void Reset()
        {
            foreach (var g in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
            foreach (var list in new IList[] { objects, scenes, doomed, invokes, routines }) list.Clear();
            resources.Clear();
            touching.Clear();
            now = 0;
            frame = 0;
            pendingLevel = Application.loadedLevel = -1;
            Quit = false;
            Time.timeScale = 1;
            Input.wanted.Clear();
            Input.held.Clear();
            Input.before.Clear();
            Input.axes.Clear();
            Advertisements.Advertisement.initialized = false;
            Soomla.Store.SoomlaStore.Reset();
            CharacterMotor.isAim = CharacterMotor.isRun = CharacterMotor.isCrouch = false;
            BleedBehavior.BloodAmount = 0;
        }

        public static void Frame()
        {
            frame++;
            Input.NextFrame();
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once per frame here, and a rigidbody only moves by its
                // velocity, with no gravity or collisions. Unity's physics step can run zero or
                // several times in a frame, and it applies gravity and collision response.
                foreach (var b in Behaviours().Where(b => b.started)) Call(b, "FixedUpdate");
                foreach (var r in Live().OfType<Rigidbody>()) r.transform.position += r.velocity * Time.deltaTime;
            }
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Behaviours()) if (IsLive(b)) Call(b, "Update");
            foreach (var b in Behaviours()) if (IsLive(b)) Call(b, "LateUpdate");
            foreach (var p in invokes.Where(p => p.Due <= now + Eps && p.Frame < frame).ToArray())
                if (invokes.Remove(p) && !p.Owner.destroyed) Call(p.Owner, p.Method);
            foreach (var r in routines.ToArray())
            {
                if (!routines.Contains(r)) continue;
                if (r.Owner.destroyed || !r.Owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.Frame < frame && r.Until <= now + Eps) Step(r, false);
            }
            Triggers();
            foreach (var o in doomed.ToArray()) DestroyNow(o);
            doomed.Clear();
            if (pendingLevel >= 0) LoadNow();
        }

        static void LoadNow()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            foreach (var g in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            Application.loadedLevel = index;
            building = true;
            try { scenes[index].Build(); }
            finally { building = false; }
            foreach (var g in objects.Where(g => g.transform.parent == null).ToArray()) Sync(g);
        }

        internal static Component[] Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToArray();

        static MonoBehaviour[] Behaviours() => Live().OfType<MonoBehaviour>().Where(b => b.enabled).ToArray();

        static bool IsLive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static IEnumerable<Transform> Subtree(Transform t) => new[] { t }.Concat(t.children.ToArray().SelectMany(Subtree));

        // Awake when an object first becomes active, OnEnable each time a behaviour comes alive.
        internal static void Sync(GameObject g)
        {
            if (building) return;
            foreach (var t in Subtree(g.transform))
                foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    bool live = t.gameObject.activeInHierarchy;
                    if (live && !b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                    bool on = live && b.enabled;
                    if (on && !b.onEnabled) Call(b, "OnEnable");
                    // OnDisable is never sent when a behaviour goes off, whether it is disabled,
                    // deactivated or destroyed, unlike Unity, which sends it in each of those
                    // cases.
                    b.onEnabled = on;
                }
        }

        // Message methods are found by name at any access level, up the class chain; one that
        // returns IEnumerator runs as a coroutine.
        internal static bool Call(MonoBehaviour b, string name, object[] args = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return false;
            try
            {
                var result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { args?[0] });
                if (result is IEnumerator e) b.StartCoroutine(e);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + " in " + key.Item1.Name + "." + name + ": " + e.InnerException.Message);
            }
            return true;
        }

        internal static void Step(Routine r, bool first)
        {
            if (first) routines.Add(r);
            bool more;
            try { more = r.It.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + " in a coroutine of " + r.Owner.GetType().Name + ": " + e.Message);
                more = false;
            }
            if (!routines.Contains(r)) return;
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.Frame = frame;
            r.Until = r.It.Current is WaitForSeconds w ? now + w.seconds : now;
        }

        // OnTriggerEnter goes to both objects when a trigger first overlaps another collider.
        static void Triggers()
        {
            var colliders = Live().OfType<Collider>().ToArray();
            var current = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unity also needs a Rigidbody on one object of the pair and sends
                    // OnTriggerStay and OnTriggerExit. This stub checks for no Rigidbody and sends
                    // only the enter message.
                    if ((!a.isTrigger && !b.isTrigger) || !Physics.Overlap(a, b) || !current.Add((a, b)) || touching.Contains((a, b))) continue;
                    a.gameObject.Send("OnTriggerEnter", new object[] { b }, true);
                    b.gameObject.Send("OnTriggerEnter", new object[] { a }, true);
                }
            touching = current;
        }

        internal static Object Clone(Object original)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = Copy(source, null);
            copy.name = source.name + "(Clone)";
            Sync(copy);
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            var g = new GameObject(source.name) { tag = source.tag, isActive = source.isActive };
            g.transform.parent = parent;
            foreach (var c in source.components) c.CopyTo(g);
            foreach (var child in source.transform.children) Copy(child.gameObject, g.transform);
            return g;
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                foreach (var c in g.components.ToArray()) DestroyNow(c);
                objects.RemoveAll(x => ReferenceEquals(x, g));
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                c.gameObject.components.RemoveAll(x => ReferenceEquals(x, c));
            }
            o.destroyed = true;
        }
    }
}
