// Stand-in for the Unity player: it holds the running level and runs its frames. The start plays the engine's part
// through the public members: it registers and loads levels, runs frames, holds keys and tilts the phone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        // While a level is built: the behaviours whose Awake and Main wait for the whole level.
        static List<MonoBehaviour> building;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static string loading;

        public static string level { get; private set; }
        public static bool quit => Application.quitCalled;

        public static void Register(string name, Action build) => levels[name] = build;

        // The level replaces the running one: its objects built, then Awake and Main called. Static fields live on.
        public static void Load(string name)
        {
            loading = null;
            if (!levels.TryGetValue(name, out Action build))
            {
                Debug.Log($"Level '{name}' couldn't be loaded: it is not registered");
                return;
            }
            objects = new List<GameObject>();
            routines.Clear();
            contacts.Clear();
            destroying.Clear();
            level = name;
            building = new List<MonoBehaviour>();
            build();
            List<MonoBehaviour> built = building;
            building = null;
            built.ForEach(Awaken);
        }

        public static void Frame()
        {
            List<MonoBehaviour> starting;
            // Start also goes to disabled behaviours here, unlike Unity, which calls it only once
            // a behaviour is enabled.
            while ((starting = Behaviours().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in starting)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.enabled))
            {
                Send(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                if (!Alive(routine.owner)) routines.Remove(routine);
                else if ((routine.wait -= Time.deltaTime) <= 0) Step(routine);
            }
            Touch();
            foreach (Object obj in destroying)
            {
                // Removed objects and components get no OnDestroy or OnDisable message, unlike
                // Unity.
                if (obj is GameObject gameObject) objects.Remove(gameObject);
                else if (obj is Component component) component.gameObject.components.Remove(component);
            }
            destroying.Clear();
            Input.pressed.Clear();
            if (loading != null) Load(loading);
        }

        public static void Hold(KeyCode key)
        {
            Input.held.Add(key);
            Input.pressed.Add(key);
        }

        public static void Release(KeyCode key) => Input.held.Remove(key);

        public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

        internal static List<Component> Components() => objects.SelectMany(o => o.components).ToList();

        static IEnumerable<MonoBehaviour> Behaviours() => Components().OfType<MonoBehaviour>();

        static bool Alive(Component component) => objects.Contains(component.gameObject) && component.gameObject.components.Contains(component);

        internal static void Awaken(Component component)
        {
            if (!(component is MonoBehaviour behaviour)) return;
            if (building != null)
            {
                building.Add(behaviour);
                return;
            }
            Send(behaviour, "Awake");
            Send(behaviour, "Main");
        }

        // A message is found by name, as Unity does; one that returns IEnumerator runs as a coroutine.
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                messages[(type, message)] = method;
            }
            try
            {
                if (method?.Invoke(behaviour, args) is IEnumerator iterator)
                {
                    Routine routine = new Routine { owner = behaviour, iterator = iterator };
                    routines.Add(routine);
                    Step(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.Log(e.InnerException);
            }
        }

        static void Step(Routine routine)
        {
            try
            {
                if (routine.iterator.MoveNext())
                {
                    routine.wait = (routine.iterator.Current as WaitForSeconds)?.seconds ?? 0;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            routines.Remove(routine);
        }

        // 2D contacts between boxes that overlap, one of the two objects having a Rigidbody2D; no push-back.
        static void Touch()
        {
            List<BoxCollider2D> boxes = Components().OfType<BoxCollider2D>().Where(b => b.enabled).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
                        && Overlap(a, b, v => v.x) && Overlap(a, b, v => v.y))
                    {
                        touching.Add((a, b));
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching)
            {
                Tell(a, b, contacts.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D");
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in contacts.Except(touching))
            {
                if (Alive(a) && Alive(b)) Tell(a, b, "OnCollisionExit2D");
            }
            contacts = touching;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b, Func<Vector3, float> axis)
        {
            // Rotation is ignored: the boxes stay axis-aligned whatever eulerAngles holds, unlike
            // Unity's BoxCollider2D.
            float reach = axis(a.size) * Math.Abs(axis(a.transform.localScale)) + axis(b.size) * Math.Abs(axis(b.transform.localScale));
            return Math.Abs(axis(a.transform.position) - axis(b.transform.position)) * 2 < reach;
        }

        // Both objects of the contact are told, each with the other as Collision2D.gameObject.
        static void Tell(BoxCollider2D a, BoxCollider2D b, string message)
        {
            foreach ((GameObject self, GameObject other) in new[] { (a.gameObject, b.gameObject), (b.gameObject, a.gameObject) })
            {
                foreach (MonoBehaviour behaviour in self.components.OfType<MonoBehaviour>().ToList())
                {
                    Send(behaviour, message, new Collision2D { gameObject = other });
                }
            }
        }

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator iterator;
            public float wait;
        }
    }
}
