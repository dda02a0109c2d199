// Stand-in for the Unity engine, not the engine itself: the object model (objects, components,
// messages, coroutines) that the game's scripts run on in a console host. See Host.cs for how a
// host drives it. Simpler than the engine: Destroy takes effect at once, every object carries a
// RectTransform, and FixedUpdate runs once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        int instanceId = ++lastId;
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public int GetInstanceID()
        {
            return instanceId;
        }

        // A destroyed object compares equal to null, as in the engine.
        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject gameObject)
                return (T)(Object)Prefabs.Clone(gameObject, null);
            if (original is Component component)
            {
                var map = new Dictionary<Object, Object>();
                Prefabs.Clone(component.gameObject, map);
                return (T)map[component];
            }
            // The copy is shallow, so lists and referenced objects are shared with the original,
            // and its name gets no (Clone) suffix; Unity copies the serialized data into a new
            // object whose name ends in (Clone).
            var copy = (T)original.MemberwiseClone();
            copy.instanceId = ++lastId;
            Messages.Send(copy, "Awake");
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj)
                obj.DestroyNow();
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj);
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
            Messages.Send(this, "OnDestroy");
        }

        /// <summary>Keeps the object's root and everything under it through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is GameObject g ? g.transform : ((Component)target).transform;
            while (t.parent != null)
                t = t.parent;
            t.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>The components of type T on every active object, kept objects included.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so asking for GameObject or a ScriptableObject type
            // finds nothing here, while Unity finds those objects too.
            return GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<T>().Where(c => c).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool asset;
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !active)
                    return false;
                return transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (value != active)
                ChangeHierarchy(() => active = value);
        }

        /// <summary>Runs a change, then sends the activation messages of every object it switched.</summary>
        internal void ChangeHierarchy(System.Action change)
        {
            var before = Subtree().Select(g => (g, g.activeInHierarchy)).ToList();
            change();
            foreach (var (g, was) in before)
            {
                if (g.activeInHierarchy == was)
                    continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (was)
                        c.Deactivate();
                    else if (g.activeInHierarchy)
                        c.Activate();
                }
            }
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject g in child.gameObject.Subtree())
                    yield return g;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), null);
        }

        internal Component AddComponent(Type type, object[] fields)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(require.type) == null)
                    AddComponent(require.type, null);

            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            Serialized.Fill(component);
            Host.Set(component, fields ?? new object[0]);
            components.Add(component);
            if (activeInHierarchy)
                component.Activate();
            return component;
        }

        Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
        }

        public T GetComponent<T>()
        {
            return components.Where(c => c).OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return Subtree().SelectMany(g => g.components).Where(c => c).OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            // A name with slashes is matched whole here, while Unity reads it as a path through
            // the hierarchy.
            return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag name is accepted here and one that matches no active object gives null;
            // Unity throws when the tag is not defined in the project.
            return all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        internal override void DestroyNow()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyNow();
            bool wasActive = activeInHierarchy;
            foreach (Component c in components.ToArray())
            {
                if (wasActive)
                    c.Deactivate();
                if (c.awoken)
                    Messages.Send(c, "OnDestroy");
                c.destroyed = true;
            }
            destroyed = true;
            all.Remove(this);
            if (transform.parent != null)
                transform.parent.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        /// <summary>Enabled and on an active object: the engine sends it the frame messages.</summary>
        internal bool IsLive
        {
            get { return awoken && !destroyed && (!(this is Behaviour b) || b.enabled) && gameObject.activeInHierarchy; }
        }

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Messages.Send(this, "Awake");
            }
            if (IsLive)
                Messages.Send(this, "OnEnable");
        }

        internal void Deactivate()
        {
            if (IsLive)
                Messages.Send(this, "OnDisable");
            if (this is MonoBehaviour behaviour)
                behaviour.StopAllCoroutines();
        }

        internal override void DestroyNow()
        {
            // A Transform is removed like any other component here, while Unity refuses to destroy
            // a Transform and logs an error.
            if (gameObject.activeInHierarchy)
                Deactivate();
            if (awoken)
                Messages.Send(this, "OnDestroy");
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                bool send = awoken && !destroyed && gameObject.activeInHierarchy;
                isEnabled = value;
                if (send)
                    Messages.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine up to its first yield now, then on the frames that follow.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            coroutines.ForEach(c => c.done = true);
            coroutines.Clear();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Create(typeof(T), null);
        }

        /// <summary>Creates the asset with its serialized data in place before Awake, as loading does.</summary>
        internal static ScriptableObject Create(Type type, System.Action<ScriptableObject> load)
        {
            var asset = (ScriptableObject)Activator.CreateInstance(type, true);
            Serialized.Fill(asset);
            if (load != null)
                load(asset);
            Messages.Send(asset, "Awake");
            Messages.Send(asset, "OnEnable");
            return asset;
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        float resumeAt;
        WWW download;
        internal int lastStep;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal bool Ready
        {
            get { return !done && lastStep != Host.frameCount && Time.time >= resumeAt && (download == null || download.isDone); }
        }

        internal void Step()
        {
            lastStep = Host.frameCount;
            try
            {
                if (!routine.MoveNext())
                {
                    done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e);
                return;
            }
            // Only WaitForSeconds and WWW make the routine wait; any other yielded value, a nested
            // Coroutine or IEnumerator included, resumes it on the next frame, while Unity waits
            // for a nested coroutine to finish.
            var wait = routine.Current as WaitForSeconds;
            resumeAt = wait == null ? 0 : Time.time + wait.seconds;
            download = routine.Current as WWW;
        }
    }

    /// <summary>Finds a message (Awake, Update...) by name on the class or its bases, public or not.</summary>
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

        internal static void Send(object target, string message)
        {
            Type type = target.GetType();
            if (!found.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                found[(type, message)] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                // As in the engine, an exception in a message is logged and the game goes on.
                Debug.LogException(e.InnerException);
            }
        }
    }
}
