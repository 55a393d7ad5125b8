// Stand-in for the Unity engine (not Unity): the frame loop that the host (the example and
// the tests) drives. Each frame moves the rigidbodies and sends trigger messages, calls Start
// and Update, resumes coroutines and repeated invokes, then destroys what is due and loads
// the scene asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Routine { public MonoBehaviour owner; public IEnumerator body; public double wakeAt; }
        private class Repeated { public MonoBehaviour owner; public string method; public double next; public float rate; }

        private const double Epsilon = 1e-6;
        internal static readonly List<GameObject> all = new List<GameObject>();
        private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        private static List<Routine> routines = new List<Routine>();
        private static List<Repeated> repeats = new List<Repeated>();
        private static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static int sceneToLoad = -1;
        private static double now;

        // The live, active scene objects (prefabs and destroyed objects left out).
        public static IEnumerable<GameObject> Objects
        {
            get { return all.Where(go => go.live && go.activeInHierarchy).ToList(); }
        }

        public static string ActiveScene { get; private set; }

        // Registers a scene's builder; the build index is the order of registration.
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        // Makes a GameObject that is kept out of the scene, as a prefab asset is.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.prefab = true;
            return go;
        }

        // Forgets every object, scene, routine and input: a fresh engine, for tests.
        public static void Reset()
        {
            all.Clear();
            scenes.Clear();
            routines.Clear();
            repeats.Clear();
            doomed.Clear();
            touching.Clear();
            sceneToLoad = -1;
            now = 0;
            ActiveScene = null;
            Input.Clear();
            EventSystems.EventSystem.current.hovered.Clear();
            Application.quitRequested = false;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.deltaTime);
            for (int i = 0; i < frames && !Application.quitRequested; i++) Frame();
        }

        public static void Frame()
        {
            now += Time.deltaTime;
            Physics();

            List<MonoBehaviour> behaviours = Behaviours().ToList();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (!Alive(mb)) continue;
                // Scene objects wake here, on the first frame after they are built. In Unity they
                // wake as the scene loads.
                if (!mb.awoken) Awake(mb);
                if (mb.enabled && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (Alive(mb) && mb.enabled && mb.started) Call(mb, "Update");
            }

            foreach (Routine r in routines.ToList())
            {
                if (!Alive(r.owner)) routines.Remove(r);
                else if (r.wakeAt <= now + Epsilon && !Step(r)) routines.Remove(r);
            }
            foreach (Repeated r in repeats.ToList())
            {
                if (r.owner.destroyed) repeats.Remove(r);
                else if (r.next <= now + Epsilon)
                {
                    r.next += r.rate;
                    Call(r.owner, r.method);
                }
            }

            Input.EndFrame();
            foreach (KeyValuePair<Object, double> entry in doomed.ToList())
            {
                if (entry.Value > now + Epsilon) continue;
                doomed.Remove(entry);
                Kill(entry.Key);
            }
            if (sceneToLoad >= 0) LoadNow();
        }

        internal static void LoadScene(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else sceneToLoad = index;
        }

        internal static void LoadScene(int index)
        {
            if (index < 0 || index >= scenes.Count) Console.Error.WriteLine("Scene with build index " + index + " couldn't be loaded.");
            else sceneToLoad = index;
        }

        private static void LoadNow()
        {
            KeyValuePair<string, Action> scene = scenes[sceneToLoad];
            sceneToLoad = -1;
            foreach (GameObject go in all.ToList())
            {
                if (!go.destroyed && !go.transform.root.gameObject.keepOnLoad) Kill(go);
            }
            ActiveScene = scene.Key;
            scene.Value();
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects.SelectMany(go => go.components.OfType<MonoBehaviour>());
        }

        private static bool Alive(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.gameObject.live && mb.gameObject.activeInHierarchy;
        }

        internal static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
        }

        // Calls a message or method found by name, private ones too; as in Unity, an exception
        // thrown by a script is logged and the frame goes on.
        internal static object Call(MonoBehaviour mb, string method, params object[] args)
        {
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (m == null) return null;
            return Guard(() => m.Invoke(mb, args));
        }

        internal static object Guard(Func<object> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException) e = e.InnerException;
                Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
                return null;
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            if (body == null) return;
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        private static bool Step(Routine r)
        {
            if (!(bool)(Guard(() => r.body.MoveNext()) ?? false)) return false;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wakeAt = now + (wait != null ? wait.seconds : Time.deltaTime / 2);
            return true;
        }

        internal static void Repeat(MonoBehaviour owner, string method, float delay, float rate)
        {
            repeats.Add(new Repeated { owner = owner, method = method, next = now + delay, rate = rate });
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        private static void Kill(Object obj)
        {
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            KillTree(go);
        }

        private static void KillTree(GameObject go)
        {
            go.destroyed = true;
            all.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform) KillTree(child.gameObject);
        }

        private static void Physics()
        {
            foreach (Rigidbody2D rb in Objects.Select(go => go.GetComponent<Rigidbody2D>()).Where(rb => rb != null))
            {
                // Bodies move only by velocity, once per frame. Unity's Rigidbody2D also falls
                // under a default gravity scale of 1 and steps at the fixed timestep.
                rb.transform.position += (Vector3)rb.velocity * Time.deltaTime;
            }

            List<Collider2D> colliders = Objects.Select(go => go.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
            // Every overlapping pair of colliders gets trigger messages here. Unity needs a
            // Rigidbody2D on one of the pair and a collider set as trigger.
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.transform.position - b.transform.position).magnitude <= a.radius + b.radius) overlaps.Add((a, b));
                }
            }
            foreach ((Collider2D a, Collider2D b) in overlaps)
            {
                string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Trigger(a, b, message);
                Trigger(b, a, message);
            }
            // Pairs that part are simply dropped, with no OnTriggerExit2D, which Unity would send.
            touching = overlaps;
        }

        private static void Trigger(Collider2D self, Collider2D other, string message)
        {
            foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!mb.destroyed && self.gameObject.live) Call(mb, message, other);
            }
        }

        // Clones a hierarchy: new components with their fields copied, and references into the
        // original hierarchy pointed at their clones.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            }
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Value is MonoBehaviour mb && mb.gameObject.live && mb.gameObject.activeInHierarchy) Awake(mb);
            }
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent, false);
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                // Every field is copied here, private and non-serialized ones too. Unity's
                // Instantiate copies only serialized fields.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Transform) && (f.Name == "children" || f.Name == "parentTransform")) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Delegate d && d.Target is Object target && map.TryGetValue(target, out Object newTarget))
            {
                return Delegate.CreateDelegate(d.GetType(), newTarget, d.Method);
            }
            // Listeners added with AddListener carry over to the clone here. In Unity such runtime
            // listeners are not serialized, so an instantiated copy lacks them.
            if (value is UI.Button.ButtonClickedEvent e) return e.Copy(listener => (Action)Remap(listener, map));
            return value;
        }
    }
}
