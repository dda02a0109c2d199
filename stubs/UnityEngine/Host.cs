// Stand-in for the Unity engine, not the engine itself: the host's side. A console host plays the
// engine's part through this class:
//  - Host.Scene(name, builder) registers what a scene holds; SceneManager.LoadScene(name) builds it.
//  - Host.Add<T>(gameObject, "field", value, ...) adds a component with its inspector fields set
//    before Awake, as a scene's data would; Host.Create<T> does the same for an asset and
//    Host.Prefab(name) makes an object that only serves to be instantiated.
//  - Host.Frame(seconds) runs one frame; Host.Run(seconds) runs frames over that span of game time.
//  - Host.Press / Release / Click set the input; Screen, Application and Input fields set the device.
//  - Host.logs, openedUrls, quitRequested and gui hold what the platform would have shown or done.
//  - Host.Reset() ends the run: every object goes and the platform state is set back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static int frameCount { get; private set; }
        public static readonly List<string> logs = new List<string>();
        public static readonly List<string> openedUrls = new List<string>();
        public static bool quitRequested;

        /// <summary>The texts of the Labels, Boxes and Buttons drawn by the last OnGUI pass, with their colour.</summary>
        public static List<(string text, Color color)> gui = new List<(string, Color)>();
        internal static List<(string text, Color color)> drawing;
        internal static readonly List<string> clicks = new List<string>();
        internal static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();

        public static void Scene(string name, System.Action builder)
        {
            scenes[name] = builder;
        }

        public static T Add<T>(GameObject gameObject, params object[] fields) where T : Component
        {
            return (T)gameObject.AddComponent(typeof(T), fields);
        }

        public static T Create<T>(params object[] fields) where T : ScriptableObject
        {
            return (T)ScriptableObject.Create(typeof(T), asset => Set(asset, fields));
        }

        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { asset = true };
        }

        /// <summary>Sets fields by name, private and inherited ones too; a list field takes any sequence.</summary>
        public static void Set(object target, params object[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2)
            {
                FieldInfo field = Serialized.Find(target.GetType(), (string)fields[i]);
                if (field == null)
                    throw new ArgumentException(target.GetType().Name + " has no field " + fields[i]);
                object value = fields[i + 1];
                if (value is IEnumerable items && !(value is string) && !field.FieldType.IsInstanceOfType(value))
                    value = Serialized.List(field.FieldType, items.Cast<object>());
                field.SetValue(target, value);
            }
        }

        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.pressed.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
        }

        /// <summary>The next GUI Button drawn with this text returns true once.</summary>
        public static void Click(string buttonText)
        {
            clicks.Add(buttonText);
        }

        /// <summary>One frame: Start for new components, FixedUpdate, Update, coroutines, OnGUI.</summary>
        public static void Frame(float seconds = 1f / 60)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;

            foreach (Component c in Live())
            {
                if (!c.started && c.IsLive)
                {
                    c.started = true;
                    Messages.Send(c, "Start");
                }
            }
            Send("FixedUpdate");
            Send("Update");
            foreach (MonoBehaviour behaviour in Live().OfType<MonoBehaviour>())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                    if (coroutine.Ready)
                        coroutine.Step();
                behaviour.coroutines.RemoveAll(c => c.done);
            }
            drawing = new List<(string, Color)>();
            Send("OnGUI");
            gui = drawing;
            drawing = null;
            clicks.Clear();
            Input.pressed.Clear();
        }

        public static void Run(float seconds, float frame = 1f / 60)
        {
            float end = Time.time + seconds - 1e-4f;
            while (Time.time < end && Time.timeScale > 0)
                Frame(frame);
        }

        static List<Component> Live()
        {
            return GameObject.all.SelectMany(g => g.components).Where(c => c.IsLive).ToList();
        }

        static void Send(string message)
        {
            foreach (Component c in Live())
                if (c.IsLive && c.started)
                    Messages.Send(c, message);
        }

        internal static void Log(LogType type, object message)
        {
            Record(logs, type + ": " + message, type + ": " + message);
        }

        internal static void Record(List<string> list, string printed, string kept)
        {
            if (list != null)
                list.Add(kept);
            Console.WriteLine(printed);
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.all.ToArray())
                Object.Destroy(gameObject);
            GameObject.all.Clear();
            SceneManager.Reset();
            scenes.Clear();
            logs.Clear();
            openedUrls.Clear();
            quitRequested = false;
            gui.Clear();
            clicks.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            Input.touches = new Touch[0];
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            Screen.width = 1280;
            Screen.height = 720;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.isEditor = false;
            Application.systemLanguage = SystemLanguage.English;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Debug.isDebugBuild = true;
            QualitySettings.SetQualityLevel(3);
            Analytics.Analytics.events.Clear();
        }
    }

    /// <summary>The engine's rules for inspector fields: which are serialized, and how they are filled and copied.</summary>
    static class Serialized
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static FieldInfo Find(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, Declared);
                if (field != null)
                    return field;
            }
            return null;
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if ((f.IsPublic && !f.IsNotSerialized || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        static bool Fillable(Type type)
        {
            return type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)
                || type.IsClass && type.IsSerializable && !typeof(Object).IsAssignableFrom(type) && type != typeof(string);
        }

        /// <summary>Lists, arrays and [Serializable] classes in serialized fields are never null.</summary>
        internal static void Fill(object target)
        {
            foreach (FieldInfo field in Fields(target.GetType()))
            {
                if (field.GetValue(target) != null || !Fillable(field.FieldType))
                    continue;
                object value = field.FieldType.IsArray ? Array.CreateInstance(field.FieldType.GetElementType(), 0) : Activator.CreateInstance(field.FieldType, true);
                if (!field.FieldType.IsArray && !(value is IList))
                    Fill(value);
                field.SetValue(target, value);
            }
        }

        internal static object List(Type type, IEnumerable<object> items)
        {
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            foreach (object item in items)
                list.Add(item);
            if (!type.IsArray)
                return list;
            Array array = Array.CreateInstance(element, list.Count);
            list.CopyTo(array, 0);
            return array;
        }

        /// <summary>Copies the serialized fields; references to objects in the map point at their copies.</summary>
        internal static void Copy(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in Fields(from.GetType()))
            {
                object value = field.GetValue(from);
                if (value is Object o && map.TryGetValue(o, out Object copy))
                    value = copy;
                else if (value is IList list && value.GetType() != typeof(string))
                    value = List(field.FieldType, list.Cast<object>().Select(item => item is Object i && map.TryGetValue(i, out Object c) ? c : item));
                field.SetValue(to, value);
            }
        }
    }

    static class Prefabs
    {
        /// <summary>Copies an object with its children and components, then wakes the copy.</summary>
        internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            map = map ?? new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component component && !(component is Transform))
                    Serialized.Copy(component, pair.Value, map);
            copy.ChangeHierarchy(() => copy.asset = false);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, asset = parent == null };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            Transform from = original.transform, to = copy.transform;
            map[from] = to;
            if (parent != null)
                to.SetParent(parent);
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            ((RectTransform)to).sizeDelta = ((RectTransform)from).sizeDelta;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
                if (component is Behaviour b)
                    ((Behaviour)clone).enabled = b.enabled;
            }
            foreach (Transform child in from.children)
                CloneTree(child.gameObject, to, map);
            return copy;
        }
    }
}
