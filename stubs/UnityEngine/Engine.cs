// Stand-in for the Unity engine's player loop, driven by a host: Engine.Step runs one frame
// (pending Awake/OnEnable, Start, Update, due invokes, Start of new behaviours, trigger messages,
// destroys, scene load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Example")]

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour behaviour; public string method; public double due; public float rate; }

        /// <summary>Scene builders by scene name, registered by the host.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Set by Application.Quit; the host ends when it sees it.</summary>
        public static bool quitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> pending = new List<Behaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        internal static string sceneToLoad;
        internal static KeyCode? keyDown;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double now;

        /// <summary>The host presses a key for the next frame.</summary>
        public static void Press(KeyCode key) => keyDown = key;

        /// <summary>Runs one frame of the given unscaled length. A scene loaded at its end is awake and started.</summary>
        public static void Step(float seconds)
        {
            Wake();
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            StartAll();
            foreach (var b in Running())
            {
                if (b.started)
                    Call(b, "Update");
            }
            RunInvokes();
            // Behaviours made during Update or an invoke start before their first trigger, as in Unity.
            StartAll();
            Triggers();
            keyDown = null;
            if (sceneToLoad != null)
                LoadNow();
            foreach (var d in destroys.Where(d => d.due <= now).ToList())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
        }

        static void StartAll()
        {
            foreach (var b in Running())
            {
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static List<Behaviour> Running() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.awoken && b.isEnabled && !b.destroyed).ToList();

        /// <summary>
        /// A load runs at the end of the frame that asked for it, and the new scene's behaviours
        /// get Awake, OnEnable and Start at once; Unity runs Start only just before their first
        /// Update in a later frame.
        /// </summary>
        static void LoadNow()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (var o in objects.ToList())
                Remove(o);
            pending.Clear();
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            scenes[name]();
            Wake();
            StartAll();
        }

        /// <summary>Awake, then OnEnable, for new behaviours whose object is active.</summary>
        static void Wake()
        {
            var list = pending.ToList();
            pending.Clear();
            foreach (var b in list)
            {
                if (!b.destroyed && !b.awoken && b.gameObject.activeInHierarchy)
                    Wake(b, false);
            }
        }

        static void Wake(Behaviour b, bool again)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            else if (!again)
                return;
            if (b.isEnabled && !b.destroyed)
                Call(b, "OnEnable");
        }

        /// <summary>Runs Awake/OnEnable on an object that has just become active, and its active children.</summary>
        internal static void Activate(GameObject go, bool again)
        {
            foreach (var b in go.components.OfType<Behaviour>().ToList())
                Wake(b, again);
            foreach (var child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                    Activate(child.gameObject, again);
            }
        }

        /// <summary>Calls a message by name, private and inherited ones too; an exception is printed and play goes on.</summary>
        public static void Call(object target, string method, object arg = null)
        {
            MethodInfo m = null;
            for (var t = target.GetType(); t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
            if (m == null)
                return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                var inner = e.InnerException;
                Console.WriteLine(inner.GetType().FullName + ": " + inner.Message + "\n" + inner.StackTrace?.Split('\n')[0]);
            }
        }

        internal static void AddInvoke(MonoBehaviour b, string method, float time, float rate)
        {
            invokes.Add(new Invocation { behaviour = b, method = method, due = now + time, rate = rate });
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(i))
                    continue;
                if (i.rate > 0)
                    i.due += i.rate;
                else
                    invokes.Remove(i);
                Call(i.behaviour, i.method);
            }
        }

        internal static void Destroy(Object target, float t)
        {
            if (target != null)
                destroys.Add((target, now + t));
        }

        /// <summary>
        /// Removal sends no OnDisable or OnDestroy, unlike Unity, which sends both to destroyed
        /// behaviours, including those removed by a scene load.
        /// </summary>
        static void Remove(Object target)
        {
            if (target is GameObject go)
            {
                foreach (var child in go.transform.children.ToList())
                    Remove(child.gameObject);
                go.transform.SetParentRaw(null);
                foreach (var c in go.components.ToList())
                    Remove(c);
                objects.Remove(go);
            }
            else if (target is Component c)
            {
                invokes.RemoveAll(i => i.behaviour == c);
                c.gameObject.components.Remove(c);
            }
            target.destroyed = true;
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var clone = CopyTree(original, null, map);
            clone.name = original.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    // Only public fields are copied, and values other than engine objects, arrays
                    // and generic lists keep the original's reference; Unity's Instantiate also
                    // copies serialized private fields and gives the clone its own copies of
                    // serializable objects.
                    foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        f.SetValue(pair.Value, Map(f.GetValue(c), map));
                    if (c is Behaviour b)
                        ((Behaviour)pair.Value).isEnabled = b.isEnabled;
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeSelf)
                Activate(clone, false);
            return clone;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.SetParentRaw(parent);
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children.ToList())
                CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    copy.SetValue(Map(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var x in list)
                    copy.Add(Map(x, map));
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Pairs come from every enabled collider on an active object, with no trigger flag or
        /// Rigidbody needed, and colliders under one root never pair; Unity sends trigger messages
        /// only when one collider is a trigger and at least one has a Rigidbody.
        /// </summary>
        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).OrderBy(c => c.id).ToList();
            var overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if (Root(a) != Root(b) && a.Overlaps(b))
                        overlapping.Add((a, b));
                }
            foreach (var (a, b) in touching.Where(p => !overlapping.Contains(p)).ToList())
            {
                if (Live(a) && Live(b))
                {
                    a.gameObject.SendMessage("OnTriggerExit", b);
                    b.gameObject.SendMessage("OnTriggerExit", a);
                }
            }
            foreach (var (a, b) in overlapping.Where(p => !touching.Contains(p)).ToList())
            {
                if (!Live(a) || !Live(b))
                {
                    overlapping.Remove((a, b));
                    continue;
                }
                a.gameObject.SendMessage("OnTriggerEnter", b);
                b.gameObject.SendMessage("OnTriggerEnter", a);
            }
            touching = overlapping;
        }

        static bool Live(Collider c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

        static Transform Root(Component c)
        {
            var t = c.transform;
            while (t.parent != null)
                t = t.parent;
            return t;
        }
    }
}
