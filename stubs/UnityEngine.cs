// Stand-in for the Unity engine (namespace UnityEngine): objects, components, transforms and the
// MonoBehaviour lifecycle (Awake, Start, Update, coroutines, Invoke), with only the members this
// project calls. Engine.Frame is the stand-in's own entry that runs one frame. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject is destroyed here, and at once; a Component passed in is ignored and
        /// OnDestroy is never called, while Unity defers destruction to the end of the frame,
        /// destroys components too and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                Engine.Destroy(go);
            }
        }

        /// <summary>Clones a GameObject with its children and components; references inside the
        /// clone point at the clone's own objects.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // The original must be a GameObject: a Component throws InvalidCastException here,
            // while Unity clones the component's GameObject and returns the matching component of
            // the clone.
            return (T)(Object)Engine.Clone((GameObject)(Object)original);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives a plain Transform unless a
            // UI component needs a RectTransform.
            transform = new RectTransform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// This stub never calls OnEnable or OnDisable, which Unity calls as activity changes;
        /// activation here only runs Awake on components not yet awoken.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Engine.Awaken(this);
            }
            else
            {
                Engine.StopInactive();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (activeInHierarchy)
            {
                Engine.Awaken(this);
            }
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>This object and its descendants, depth first.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
            {
                return;
            }
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children.ToArray())
            {
                Collect(child, includeInactive, found);
            }
        }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.Start(this, (IEnumerator)Engine.Call(this, methodName, true), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.Where(c => c.owner == this && c.method == methodName).ToList().ForEach(c => c.done = true);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.done = true;
            }
        }

        /// <summary>Calls the method by name after the delay, in scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            // A name with no matching method throws MissingMethodException when the call falls
            // due, while Unity only logs an error.
            Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                // The local position is kept, so the world position moves with the new parent;
                // Unity's parent setter keeps the world position instead.
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                    Engine.Awaken(gameObject);
                }
            }
        }

        public Vector3 position
        {
            // Parent scale and rotation are ignored here, while Unity's position combines them
            // with the parent's.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator routine;
        internal bool done;
        internal int steppedFrame;
        internal float waitUntil;
        internal Coroutine waitFor;

        internal void Step()
        {
            if (done || Engine.frame <= steppedFrame || Time.time < waitUntil || (waitFor != null && !waitFor.done))
            {
                return;
            }
            steppedFrame = Engine.frame;
            waitUntil = 0;
            waitFor = null;
            Engine.Run(() => done = !routine.MoveNext());
            if (!done)
            {
                if (routine.Current is WaitForSeconds w)
                {
                    waitUntil = Time.time + w.seconds;
                }
                waitFor = routine.Current as Coroutine;
            }
        }
    }

    /// <summary>
    /// The stand-in's own loop. Frame(seconds) advances scaled time by seconds * Time.timeScale, calls
    /// Start on components that have not started, Update on all, steps the coroutines, fires due
    /// Invokes, and then loads a scene that SceneManager.LoadScene asked for.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        private static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static int frame;

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            StartAll();
            foreach (MonoBehaviour b in Live())
            {
                Call(b, "Update", false);
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var due in invokes.Where(i => i.Item3 <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (!due.Item1.gameObject.destroyed)
                {
                    Call(due.Item1, due.Item2, true);
                }
            }
            if (SceneManager.LoadPending())
            {
                StartAll();
            }
        }

        private static void StartAll()
        {
            MonoBehaviour[] waiting;
            while ((waiting = Live().Where(b => !started.Contains(b)).ToArray()).Length > 0)
            {
                foreach (MonoBehaviour b in waiting)
                {
                    started.Add(b);
                    Call(b, "Start", false);
                }
            }
        }

        private static MonoBehaviour[] Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && awoken.Contains(b)).ToArray();
        }

        /// <summary>Calls Awake once on each component of this object and its children that is now
        /// active in the hierarchy.</summary>
        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (awoken.Add(b))
                {
                    Call(b, "Awake", false);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        internal static void StopInactive()
        {
            coroutines.Where(c => !c.owner.gameObject.activeInHierarchy).ToList().ForEach(c => c.done = true);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, method = method, steppedFrame = -1 };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        /// <summary>Calls a parameterless method by name, as the engine calls Awake or an Invoke;
        /// an exception inside it is thrown as it is.</summary>
        internal static object Call(MonoBehaviour b, string method, bool required)
        {
            for (Type t = b.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    object result = null;
                    Run(() => result = m.Invoke(b, null));
                    return result;
                }
            }
            if (required)
            {
                throw new MissingMethodException(b.GetType().Name, method);
            }
            return null;
        }

        internal static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Destroy(GameObject go)
        {
            go.transform.parent = null;
            MarkDestroyed(go);
            StopInactive();
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static void DestroyAll()
        {
            foreach (GameObject go in objects.ToArray())
            {
                MarkDestroyed(go);
            }
            coroutines.Clear();
            invokes.Clear();
            awoken.Clear();
            started.Clear();
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(original, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            // Every copy keeps its original's name, while Unity appends "(Clone)" to the name of
            // the cloned root.
            GameObject copy = new GameObject(original.name);
            copy.active = parent != null && original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            RectTransform from = (RectTransform)original.transform;
            RectTransform to = (RectTransform)copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, copy.transform, map);
            }
            copy.transform.parent = parent;
            return copy;
        }

        /// <summary>Copies the component's fields; a reference to an object inside the cloned tree
        /// is pointed at its copy. Events and delegates stay the copy's own.</summary>
        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // Private fields are copied as well, while Unity's Instantiate copies only
                // serialized fields and leaves the others at their initial values.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value is UnityEventBase || value is Delegate)
                    {
                        continue;
                    }
                    if (value is Object[] array && array.Any(map.ContainsKey))
                    {
                        Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++)
                        {
                            copy.SetValue(array[i] != null && map.ContainsKey(array[i]) ? map[array[i]] : array[i], i);
                        }
                        value = copy;
                    }
                    else if (value != null && map.ContainsKey(value))
                    {
                        value = map[value];
                    }
                    f.SetValue(to, value);
                }
            }
        }
    }
}
