// Stand-in of the Unity engine, not Unity itself (see Objects.cs): the part of the host that runs
// the scene. It holds the scene's objects and the prefabs, and runs one frame at a time for the
// player and the tests: Start, Update, coroutines, collisions, due Destroy calls, then a scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        // Where everything that a person would see or hear is printed.
        public static Action<string> Print = Console.WriteLine;
        // Builds the named scene; the player sets it.
        public static Action<string> BuildScene = delegate { };

        public static bool quit;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        internal static string pendingLevel;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        static int frame;

        public static IEnumerable<GameObject> Objects() { return objects.ToList(); }

        public static void Hold(KeyCode key, bool down)
        {
            if (down) held.Add(key); else held.Remove(key);
        }

        // Takes a built object out of the scene and keeps it for Resources.Load under its name.
        public static void Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            prefab.inScene = false;
            prefabs[prefab.name] = prefab;
        }

        // Everything goes, the kept objects included, and time starts again.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Remove(o);
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            prefabs.Clear();
            held.Clear();
            heldBefore.Clear();
            touches = new Touch[0];
            pendingLevel = null;
            quit = false;
            frame = 0;
            Time.time = 0;
        }

        // What a scene load does: every object not kept goes, and the builder makes the new scene.
        public static void Load(string level)
        {
            pendingLevel = null;
            foreach (GameObject o in objects.Where(o => !o.keep).ToList()) Remove(o);
            prefabs.Clear();
            Application.loadedLevelName = level;
            Print("scene: " + level);
            BuildScene(level);
        }

        public static void Step()
        {
            frame++;
            Time.time = frame / 60f;
            // Every frame lasts 1/60 s here, and Time.time is the frame count over 60; in Unity,
            // frame time varies.
            Time.deltaTime = 1 / 60f;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                IEnumerator routine = Send(b, "Start") as IEnumerator;
                if (routine != null) StartCoroutine(b, routine);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled)) Send(b, "Update");
            foreach (Routine r in routines.ToList().Where(r => r.frame < frame && Time.time >= r.until)) Resume(r);
            Collide();
            foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d);
                GameObject o = d.Key as GameObject;
                if (o == null)
                {
                    Component c = (Component)d.Key;
                    c.gameObject.components.Remove(c);
                    components.Remove(c);
                }
                else if (o.inScene)
                {
                    Print("- " + o.name);
                    Remove(o);
                }
            }
            heldBefore = new HashSet<KeyCode>(held);
            if (pendingLevel != null) Load(pendingLevel);
        }

        internal static void Add(GameObject o)
        {
            objects.Add(o);
            o.inScene = true;
        }

        internal static Component Attach(GameObject o, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.owner = o;
            o.components.Add(c);
            components.Add(c);
            return c;
        }

        internal static List<Collider> Colliders()
        {
            return components.OfType<Collider>().Where(c => c.gameObject.inScene).ToList();
        }

        internal static void Destroy(Object target, float due)
        {
            doomed.Add(new KeyValuePair<Object, float>(target, due));
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
        }

        // A clone of the prefab with its components and their field values; references to the
        // prefab's own parts point at the clone's.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            Dictionary<object, object> parts = new Dictionary<object, object> { { source, copy } };
            foreach (Component c in source.components)
                parts[c] = c is Transform ? copy.transform : Attach(copy, c.GetType());
            foreach (Component c in source.components)
                for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Any | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || t.Assembly == typeof(Engine).Assembly)
                        {
                            object value = f.GetValue(c);
                            object part;
                            if (value != null && parts.TryGetValue(value, out part)) value = part;
                            f.SetValue(parts[c], value);
                        }
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            Print("+ " + copy.name + " at " + copy.transform.position);
            return parts[original] as Object;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return components.OfType<MonoBehaviour>().Where(b => b.gameObject.inScene).ToList();
        }

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            o.inScene = false;
            components.RemoveAll(c => c.gameObject == o);
        }

        static void Resume(Routine r)
        {
            if (!r.owner.gameObject.inScene)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            try
            {
                if (!r.body.MoveNext()) routines.Remove(r);
                // Only WaitForSeconds delays a coroutine here; any other yielded object resumes it
                // on the next frame, where Unity gives other yield instructions their own waits.
                WaitForSeconds wait = r.body.Current as WaitForSeconds;
                r.until = wait == null ? 0 : Time.time + wait.seconds;
            }
            catch (Exception e)
            {
                routines.Remove(r);
                Report(e, r.owner, "coroutine");
            }
        }

        // Messages are found by name, private ones included, as Unity finds them.
        static object Send(MonoBehaviour b, string message, params object[] args)
        {
            // A message is matched against its arguments' types, so an OnCollisionEnter or
            // OnTriggerEnter declared without a parameter is never called here, though Unity calls
            // it.
            MethodInfo m = b.GetType().GetMethod(message, Any, null, args.Select(a => a.GetType()).ToArray(), null);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, b, message);
                return null;
            }
        }

        static void Report(Exception e, MonoBehaviour b, string where)
        {
            Print(e.GetType().Name + " in " + b.GetType().Name + "." + where + ": " + e.Message);
        }

        // Each pair of colliders whose boxes begin to overlap gets its enter message, on both objects.
        static void Collide()
        {
            List<Collider> all = Colliders();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (Overlap(all[i], all[j])) now.Add(Tuple.Create(all[i], all[j]));
            // Only pairs that are new this frame get a message; there are no Stay or Exit messages
            // as in Unity.
            foreach (Tuple<Collider, Collider> pair in now.Where(p => !touching.Contains(p)).ToList())
            {
                bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                Enter(pair.Item1, pair.Item2, trigger);
                Enter(pair.Item2, pair.Item1, trigger);
            }
            touching = now;
        }

        static void Enter(Collider self, Collider other, bool trigger)
        {
            foreach (MonoBehaviour b in self.GetComponents<MonoBehaviour>())
                if (trigger) Send(b, "OnTriggerEnter", other);
                else Send(b, "OnCollisionEnter", new Collision { collider = other });
        }

        /// <summary>
        /// Every collider is tested as an axis-aligned box of its extents, spheres included, with
        /// no rotation or scale, unlike Unity's real shapes; nor is a Rigidbody needed, as Unity
        /// requires for these messages.
        /// </summary>
        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, ea = a.extents, eb = b.extents;
            return Math.Abs(d.x) < ea.x + eb.x && Math.Abs(d.y) < ea.y + eb.y && Math.Abs(d.z) < ea.z + eb.z;
        }
    }
}
