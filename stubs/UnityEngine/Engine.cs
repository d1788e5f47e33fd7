/*
 * Stand-in for UnityEngine's engine services: Time, Input (set by the host), PlayerPrefs kept in a
 * file, Resources loaded from the Resources folder beside the program (text files become
 * TextAssets, .prefab files become GameObject prefabs), Application, Debug, QualitySettings,
 * Caching, AssetBundle and WWW (http, files and the bundles the host serves).
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        /// <summary>
        /// deltaTime is the host's step times timeScale with no cap, and realtimeSinceStartup moves
        /// only with frames, while Unity caps deltaTime at maximumDeltaTime and reads a real clock.
        /// </summary>
        internal static void Advance(float unscaled)
        {
            deltaTime = unscaled * timeScale;
            time += deltaTime;
            realtimeSinceStartup += unscaled;
            frameCount++;
        }
    }

    public enum KeyCode { None, A, D, S, W, Space, Escape }

    public static class Input
    {
        private static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> Up = new HashSet<KeyCode>();
        public static Vector3 acceleration;

        public static bool GetKey(KeyCode key) => Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Up.Contains(key);

        /// <summary>Host side: a key goes down or up before the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && Held.Add(key)) Down.Add(key);
            if (!pressed && Held.Remove(key)) Up.Add(key);
        }

        internal static void EndFrame()
        {
            Down.Clear();
            Up.Clear();
        }

        /// <summary>A fresh start of the host: no key held, the device lying flat.</summary>
        internal static void Clear()
        {
            Held.Clear();
            EndFrame();
            acceleration = Vector3.zero;
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;
        private static string _file;

        private static Dictionary<string, string> Values
        {
            get
            {
                var file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (_values == null || _file != file)
                {
                    _file = file;
                    _values = File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : string.Empty;
        public static float GetFloat(string key) => HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : 0f;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void DeleteKey(string key) => Values.Remove(key);

        /// <summary>
        /// Only Save writes the file here; Unity also writes PlayerPrefs to disk when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllText(_file, JsonSerializer.Serialize(Values));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        private static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));

        public static T[] LoadAll<T>(string folder) where T : Object
        {
            var dir = Path.Combine(Root, folder);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f)
                .Select(f => Load<T>(folder + "/" + Path.GetFileNameWithoutExtension(f))).Where(o => o != null).ToArray();
        }

        /// <summary>
        /// Does nothing and returns nothing, while Unity frees unused assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        private static Object Load(string path, Type type)
        {
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
            var file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            if (file == null) return null;
            var name = Path.GetFileNameWithoutExtension(file);
            if (file.EndsWith(".prefab"))
            {
                if (!Prefabs.TryGetValue(file, out var prefab))
                    Prefabs[file] = prefab = Prefab.Parse(File.ReadAllLines(file));
                return type.IsAssignableFrom(typeof(GameObject)) ? prefab : null;
            }
            // Any file asked for as a Sprite or Texture2D gives a new placeholder, the texture
            // always 1 by 1, while Unity loads the image itself.
            if (type == typeof(Sprite)) return new Sprite { name = name };
            if (type == typeof(Texture2D)) return new Texture2D(1, 1) { name = name };
            return new TextAsset { name = name, text = File.ReadAllText(file) };
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string bundleIdentifier = "com.example.hillgame";
        public static string version = "1.3.0";
        public static string productName = "Car Game";
        private static string _persistentDataPath = Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "data")).FullName;

        /// <summary>The folder exists, as Unity makes sure on a device.</summary>
        public static string persistentDataPath
        {
            get => _persistentDataPath;
            set => _persistentDataPath = Directory.CreateDirectory(value).FullName;
        }
        public static int targetFrameRate;
        public static bool isQuitting { get; private set; }
        private static NetworkReachability? _reachability;

        /// <summary>
        /// Only logs the URL, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

        public static void Quit()
        {
            isQuitting = true;
            Debug.Log("Application.Quit");
        }

        /// <summary>Whether this machine has a network; a host may set it.</summary>
        public static NetworkReachability internetReachability
        {
            get => _reachability ?? (NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                    n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                ? NetworkReachability.ReachableViaLocalAreaNetwork
                : NetworkReachability.NotReachable);
            set => _reachability = value;
        }
    }

    public static class Debug
    {
        /// <summary>Everything logged, kept so a host or test can read it.</summary>
        public static readonly List<string> Log_ = new List<string>();
        public static bool Echo = true;

        private static void Write(string level, object message)
        {
            var line = level + message;
            Log_.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogException(Exception e) => Write("Exception: ", e);
    }

    public static class QualitySettings
    {
        private static int _level = 1;
        /// <summary>
        /// Three fixed level names, starting at Medium, while Unity takes them from the project's
        /// quality settings.
        /// </summary>
        public static string[] names = { "Low", "Medium", "High" };
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => _level = Math.Clamp(index, 0, names.Length - 1);
        public static int GetQualityLevel() => _level;
    }

    public static class Caching
    {
        public static bool ready => true;
    }

    public class AssetBundle : Object
    {
        /// <summary>Host side: makes the bundle of the given name, or null when there is none.</summary>
        public static Func<string, AssetBundle> Provider;
        public readonly List<Object> Assets = new List<Object>();

        public T LoadAsset<T>(string name) where T : Object => Assets.OfType<T>().FirstOrDefault(a => a.name == name);
        public T[] LoadAllAssets<T>() where T : Object => Assets.OfType<T>().ToArray();

        internal static AssetBundle Find(string url)
        {
            var bundle = Provider?.Invoke(Path.GetFileName(url));
            if (bundle != null) bundle.name = Path.GetFileName(url);
            return bundle;
        }
    }

    /// <summary>Fetches a URL for real (http, https or a file), or a bundle the host serves.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task<byte[]> _task;
        public string url { get; }
        public AssetBundle assetBundle { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            _task = url.StartsWith("http") ? Client.GetByteArrayAsync(url) : Task.Run(() => File.ReadAllBytes(url));
            // The request ends here, within the frame that makes it, so a coroutine that yields on it sees it done.
            ((IAsyncResult)_task).AsyncWaitHandle.WaitOne();
        }

        private WWW(string url, AssetBundle bundle)
        {
            this.url = url;
            assetBundle = bundle;
            _task = bundle != null ? Task.FromResult(new byte[0]) : Task.FromException<byte[]>(new Exception("Bundle not found: " + url));
        }

        /// <summary>
        /// The version is ignored, while Unity uses it to choose between a cached bundle and a new
        /// download.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url, AssetBundle.Find(url));

        public bool isDone => _task.IsCompleted;
        public override bool keepWaiting => !isDone;
        public byte[] bytes => _task.IsCompletedSuccessfully ? _task.Result : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        /// <summary>A texture of the PNG's size, read from its header; other data gives Unity's 8 by 8 error texture.</summary>
        public Texture2D texture => bytes.Length >= 24 && Encoding.ASCII.GetString(bytes, 1, 3) == "PNG"
            ? new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)))
            : new Texture2D(8, 8);
        public string error => _task.IsFaulted ? _task.Exception.GetBaseException().Message : null;
        /// <summary>
        /// Does nothing here; Unity's Dispose frees the download's resources.
        /// </summary>
        public void Dispose() { }
    }
}
