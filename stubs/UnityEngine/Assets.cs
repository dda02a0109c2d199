// Stand-in for the Unity engine, not the engine itself: assets, their loading, downloads, and the
// built-in components the scripts use. Nothing is drawn or heard: sprites, textures and clips are
// blank named objects, and an audio source keeps what it was asked to play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    /// <summary>
    /// An asset is a JSON file Resources/&lt;name&gt;.json beside the built game: "m_Script" names its
    /// class and the other members are its serialized fields.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset) && asset)
                return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;
            string json = File.ReadAllText(file);
            string script = JsonDocument.Parse(json).RootElement.GetProperty("m_Script").GetString();
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => (t.Name == script || t.FullName == script) && typeof(ScriptableObject).IsAssignableFrom(t));
            asset = ScriptableObject.Create(type, a => JsonUtility.FromJsonOverwrite(json, a));
            asset.name = path;
            loaded[path] = asset;
            return asset;
        }
    }

    public static class JsonUtility
    {
        /// <summary>Sets the serialized fields named in the JSON; enums take a name or a number.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            Overwrite(objectToOverwrite, JsonDocument.Parse(json).RootElement);
        }

        static void Overwrite(object target, JsonElement json)
        {
            foreach (JsonProperty member in json.EnumerateObject())
            {
                var field = Serialized.Fields(target.GetType()).FirstOrDefault(f => f.Name == member.Name);
                if (field != null)
                    field.SetValue(target, Read(member.Value, field.FieldType, field.GetValue(target)));
            }
        }

        static object Read(JsonElement json, Type type, object current)
        {
            if (json.ValueKind == JsonValueKind.Null)
                return null;
            if (type == typeof(string))
                return json.GetString();
            if (type.IsEnum)
                return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
            if (type == typeof(bool))
                return json.GetBoolean();
            if (type.IsPrimitive)
                return Convert.ChangeType(json.GetDouble(), type);
            if (typeof(Object).IsAssignableFrom(type))
            {
                // A name stands for a blank asset of that type; scene objects can't be named here.
                if (json.ValueKind != JsonValueKind.String || typeof(Component).IsAssignableFrom(type))
                    return null;
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = json.GetString();
                return asset;
            }
            if (type.IsArray || typeof(IList).IsAssignableFrom(type))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                return Serialized.List(type, json.EnumerateArray().Select(item => Read(item, element, null)).ToList());
            }
            object value = current ?? Activator.CreateInstance(type, true);
            if (current == null)
                Serialized.Fill(value);
            Overwrite(value, json);
            return value;
        }
    }

    /// <summary>Reads file:// addresses from disk as text; there is no network, so any other address fails.</summary>
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            if (!url.StartsWith("file://"))
            {
                error = "Cannot connect to " + url + ": no network here";
                return;
            }
            try
            {
                text = File.ReadAllText(url.Substring(7));
            }
            catch (IOException e)
            {
                error = e.Message;
            }
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public string text { get; private set; }
        public string error { get; private set; }

        public bool isDone
        {
            get { return true; }
        }

        /// <summary>Lets go of what was read.</summary>
        public void Dispose()
        {
            text = null;
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        /// <summary>The clips played with PlayOneShot, oldest first.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShots.Add(clip);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state that Play was last asked for.</summary>
        public string stateName { get; private set; }

        public void Play(string stateName)
        {
            this.stateName = stateName;
        }
    }

    public class Renderer : Component
    {
        Material instance;

        public bool enabled { get; set; } = true;

        /// <summary>This renderer's own material, made on first use.</summary>
        public Material material
        {
            get { return instance ?? (instance = new Material { name = name + " (Instance)" }); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>Moves its transform straight toward the destination while not stopped.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;
        bool stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        public void Stop()
        {
            stopped = true;
        }

        public void Resume()
        {
            stopped = false;
        }

        void Update()
        {
            if (!stopped && destination.HasValue)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }
}
