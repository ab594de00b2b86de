// Stand-in for the Unity engine's player loop: the host registers the scenes in build order and
// runs frames in simulated time. Each frame: a pending scene switch, then Start, trigger and
// collision contacts, Update, due Invokes and coroutines, and the progress of background loads.
using System;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public float? at;
            public int afterFrame;
            public AsyncOperation operation;
        }

        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;
        internal static int pendingScene = -1, loadedScene;
        internal static bool building;
        public static bool quit;

        public static string scene { get { return scenes[loadedScene].Key; } }

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        /// <summary>A fresh start: every object goes, time runs at 1 and the first scene loads.</summary>
        public static void Start()
        {
            foreach (GameObject root in objects.ToArray()) Destroy(root);
            routines.Clear();
            loads.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            quit = false;
            pendingScene = -1;
            Load(0);
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Ceiling(seconds / step - 0.001f); i > 0 && !quit; i--) Frame(step);
        }

        public static void Frame(float seconds = 0.02f)
        {
            if (pendingScene >= 0) Load(pendingScene);
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started && Live(b)))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator steps) StartCoroutine(b, steps);
            }
            Contacts();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (Live(b)) Call(b, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r)) continue;
                if (r.owner.destroyed)
                {
                    routines.Remove(r);
                    continue;
                }
                bool due = r.operation != null ? r.operation.isDone : r.at.HasValue ? Time.time >= r.at : frame > r.afterFrame;
                if (!due) continue;
                if (r.steps != null) Step(r);
                else { routines.Remove(r); Call(r.owner, r.method); }
            }
            foreach (AsyncOperation load in loads.ToArray())
            {
                // Progress rises by 0.25 a frame and stops at 0.9 (0.25, 0.5, 0.75, 0.9); the
                // switch is queued on the next frame when activation is allowed, so a load takes
                // five frames, whereas Unity's progress follows the real loading.
                if (load.progress < 0.9f) load.progress = Math.Min(0.9f, load.progress + 0.25f);
                else if (load.allowSceneActivation)
                {
                    loads.Remove(load);
                    load.progress = 1;
                    load.isDone = true;
                    pendingScene = load.scene;
                }
            }
        }

        // Every object not kept by DontDestroyOnLoad goes; the new scene is built, then its
        // active objects get Awake and OnEnable.
        static void Load(int index)
        {
            pendingScene = -1;
            foreach (GameObject root in objects.Where(g => g.transform.parent is null && !g.kept).ToArray()) Destroy(root);
            loadedScene = index;
            building = true;
            scenes[index].Value();
            building = false;
            foreach (MonoBehaviour b in Behaviours()) if (!b.awoken && b.gameObject.activeInHierarchy) Wake(b);
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            var load = new AsyncOperation { scene = index };
            loads.Add(load);
            return load;
        }

        static List<MonoBehaviour> Behaviours() { return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }
        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
        internal static List<Collider> Colliders() { return Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList(); }

        static object Call(MonoBehaviour b, string method, object argument = null)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] arguments = m?.GetParameters().Length == 1 ? new[] { argument } : null;
            // DoNotWrapExceptions lets an exception from a script leave Frame and end the run,
            // whereas Unity logs it and goes on with the other scripts.
            return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void Wake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        // SetActive changed whether the object is active in the hierarchy: behaviours below it
        // wake up or get OnEnable, or lose their coroutines.
        internal static void Activated(GameObject go, bool active)
        {
            if (building) return;
            var below = new List<MonoBehaviour>();
            void Collect(GameObject g)
            {
                below.AddRange(g.components.OfType<MonoBehaviour>());
                foreach (Transform child in g.transform.children) if (child.gameObject.activeSelf) Collect(child.gameObject);
            }
            Collect(go);
            // Deactivation stops coroutines but sends no OnDisable, unlike Unity.
            if (!active) routines.RemoveAll(r => r.steps != null && below.Contains(r.owner));
            else foreach (MonoBehaviour b in below)
                if (!b.awoken) Wake(b);
                else if (b.enabled) Call(b, "OnEnable");
        }

        /// <summary>
        /// Takes effect at once and sends no OnDisable or OnDestroy, whereas Unity destroys at the
        /// end of the current frame after those messages.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            var go = (GameObject)obj;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
            go.transform.SetParent(null);
            objects.Remove(go);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            routines.Add(new Routine { owner = owner, method = method, at = Time.time + time });
        }

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.afterFrame = frame;
            r.at = r.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : (float?)null;
            r.operation = r.steps.Current as AsyncOperation;
        }

        // Pairs of boxes that began to overlap this frame: OnTriggerEnter to both when either is a
        // trigger, else OnCollisionEnter to both.
        static void Contacts()
        {
            List<Collider> colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
                    if (colliders[i].gameObject != colliders[j].gameObject && Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && Math.Abs(a.z - b.z) < 1)
                        now.Add((colliders[i], colliders[j]));
                }
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                bool trigger = a.isTrigger || b.isTrigger;
                Send(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : (object)new Collision { gameObject = b.gameObject });
                Send(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : (object)new Collision { gameObject = a.gameObject });
            }
            touching = now;
        }

        static void Send(GameObject go, string method, object argument)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) if (!go.destroyed) Call(b, method, argument);
        }
    }
}
