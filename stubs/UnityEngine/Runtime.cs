// Stand-in for the Unity engine (not rebuilt): time, input, saved settings, JSON, resources, scenes,
// plain assets, sound and rendering components that only keep their state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeAsDouble;
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }
        public static float time { get { return (float)timeAsDouble; } }
        /// <summary>
        /// This is a fixed step of timeScale/60: at timeScale 1 it is about 0.0167 every frame,
        /// while Unity measures the real frame time.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080 unless the host sets it, unlike Unity, which reports
        /// the real window.
        /// </summary>
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>
        /// An axis the host never set reads as 0 with no smoothing. Unity throws an
        /// ArgumentException for an axis name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
    }

    public enum SystemLanguage
    {
        Chinese, Danish, English, French, German, Italian, Japanese, Korean, Norwegian, Polish, Portuguese,
        Russian, Spanish, Turkish, ChineseSimplified, ChineseTraditional
    }

    public static class Application
    {
        /// <summary>The machine's culture; English when none maps.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "zh": return SystemLanguage.Chinese;
                    case "da": return SystemLanguage.Danish;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "nb": case "no": return SystemLanguage.Norwegian;
                    case "pl": return SystemLanguage.Polish;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    case "tr": return SystemLanguage.Turkish;
                    default: return SystemLanguage.English;
                }
            }
        }
    }

    /// <summary>Kept in memory; Save writes PlayerPrefs.json in the working directory, read back at first use.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.json";
        static Dictionary<string, JToken> prefs;
        static Dictionary<string, JToken> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = System.IO.File.Exists(File) ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, JToken>();
                return prefs;
            }
        }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteAll() { Prefs.Clear(); }
        public static void Save() { System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Prefs)); }
        public static int GetInt(string key) { return Prefs.TryGetValue(key, out JToken v) && v.Type == JTokenType.Integer ? (int)v : 0; }
        public static float GetFloat(string key) { return Prefs.TryGetValue(key, out JToken v) && v.Type == JTokenType.Float ? (float)v : 0f; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Prefs.TryGetValue(key, out JToken v) && v.Type == JTokenType.String ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void SetFloat(string key, float value) { Prefs[key] = new JValue((double)value); }
        public static void SetString(string key, string value) { Prefs[key] = value; }
    }

    /// <summary>Hands on to Newtonsoft.Json with the engine's field rules; an object reference is {"instanceID": n}.</summary>
    public static class JsonUtility
    {
        class Fields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) { return Engine.Serialized(objectType).Cast<MemberInfo>().ToList(); }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                Type t = p.PropertyType;
                if (typeof(Object).IsAssignableFrom(t)) p.Converter = Reference.Instance;
                else if (t.IsArray && typeof(Object).IsAssignableFrom(t.GetElementType()) || Engine.IsList(t) && typeof(Object).IsAssignableFrom(t.GetGenericArguments()[0])) p.ItemConverter = Reference.Instance;
                return p;
            }
        }

        class Reference : JsonConverter
        {
            public static readonly Reference Instance = new Reference();
            public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                new JObject { ["instanceID"] = value is Object o && o ? o.GetInstanceID() : 0 }.WriteTo(writer);
            }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JToken t = JToken.Load(reader);
                return t.Type == JTokenType.Object && Object.all.TryGetValue((int)t["instanceID"], out Object o) ? o : null;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new Fields(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }
        public static void FromJsonOverwrite(string json, object objectToOverwrite) { JsonConvert.PopulateObject(json, objectToOverwrite, settings); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        /// <summary>What the host registered under path, else Resources/path.txt or .json beside the program.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (Engine.resources.TryGetValue(path, out Object asset)) return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
            foreach (string ext in new[] { ".txt", ".json" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (System.IO.File.Exists(file) && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
                    return new TextAsset(System.IO.File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
    public class Font : Object { }
    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound plays, and isPlaying stays true until Stop is called. Unity clears it when the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool emitting = true;
        public EmissionModule emission { get { return new EmissionModule(this); } }
        /// <summary>A handle: setting enabled on a copy changes the system.</summary>
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
        }
    }

    /// <summary>Draws nothing; its object gets OnBecameVisible when it turns active and OnBecameInvisible when it stops.</summary>
    public class Renderer : Behaviour
    {
        public Material material;
    }
    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The result is the point in the camera's local space, not Unity's viewport coordinates (0
        /// to 1 across the view, with z as the distance from the camera).
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position) { return transform.InverseTransformPoint(position); }
        public Vector3 ViewportToWorldPoint(Vector3 position) { return transform.TransformPoint(position); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Progress climbs to 0.9 over some frames, then the scene loads and isDone turns true.</summary>
    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        internal void Tick()
        {
            if (progress < 0.9f) { progress = Math.Min(0.9f, progress + 0.15f); return; }
            Engine.loads.Remove(this);
            Engine.Load(scene);
            progress = 1f;
            isDone = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The scene loads at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// This always stores the value and returns true. Unity returns false for a name that is
        /// not an exposed parameter, and GetFloat here finds only names set before.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
    }
}
