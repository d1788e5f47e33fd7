/*
 * Stand-in for UnityEngine's component and asset types that the game touches (camera, canvas, UI,
 * audio, renderers, colliders, animation, particles, gizmos, pointer events, UnityWebRequest),
 * the scene manager a host fills with scene builders, and the plain-text prefab format that
 * Resources.Load reads. Nothing is rendered or simulated: each keeps what it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => World.ActiveObjects.Where(o => o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// ReadPixels and Apply do nothing and EncodeToPNG gives four fixed bytes, while Unity
        /// copies screen pixels and encodes the full image.
        /// </summary>
        public void ReadPixels(Rect source, int x, int y) { }
        public void Apply() { }
        public byte[] EncodeToPNG() => new byte[] { 137, 80, 78, 71 };
    }

    public class RenderTexture : Texture { }
    public class Sprite : Object
    {
        /// <summary>
        /// The texture, rect and pivot are ignored, so the sprite has no image, unlike Unity, which
        /// builds it from them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }
    public class Shader : Object
    {
        /// <summary>
        /// A shader comes back for any name, while Unity's Find gives null for a shader it can't
        /// find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader = new Shader { name = "Standard" };
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// The same array and materials are handed out on every read, while Unity's materials
        /// getter gives copies.
        /// </summary>
        public Material[] materials = { new Material() };
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class CapsuleCollider : Collider { }
    public class BoxCollider : Collider { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, even without a clip; Unity's turns false when the clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip's end event: a message sent up the hierarchy when it has played.</summary>
        public string EndEvent;
        public int PlayCount { get; private set; }

        /// <summary>
        /// Play counts, sends EndEvent at once and always returns true, while Unity plays the clip
        /// over time and returns false when there is no clip.
        /// </summary>
        public bool Play()
        {
            PlayCount++;
            if (!string.IsNullOrEmpty(EndEvent)) SendMessageUpwards(EndEvent);
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Screen
    {
        /// <summary>
        /// Plain fields with a fixed 1280 by 720 default here; Unity's width and height are
        /// read-only and report the real screen.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    /// <summary>
    /// Reads a prefab from text: one object a line, two spaces of indent a level deeper,
    /// "[!]Name [#Tag] [: Component, Component]", "!" marking an object that starts inactive.
    /// Public fields of the components that name a descendant object (GameObject, Transform or a
    /// component type) are filled from it.
    /// </summary>
    public static class Prefab
    {
        public static GameObject Parse(string[] lines)
        {
            var assets = World.BuildingAssets;
            World.BuildingAssets = true;
            var stack = new List<GameObject>();
            GameObject root = null;
            var references = new List<Action>();
            foreach (var raw in lines.Where(l => l.Trim().Length > 0 && !l.TrimStart().StartsWith("//")))
            {
                var depth = (raw.Length - raw.TrimStart().Length) / 2;
                var parts = raw.Trim().Split(':');
                var head = parts[0].Trim().Split('#');
                var go = new GameObject(head[0].Trim().TrimStart('!'));
                go.SetActive(!head[0].Trim().StartsWith("!"));
                if (head.Length > 1) go.tag = head[1].Trim();
                if (parts.Length > 1)
                    foreach (var token in parts[1].Split(',').Select(t => t.Trim()).Where(t => t.Length > 0))
                    {
                        // Type(Field=value;Field=value) sets plain fields of the component.
                        var open = token.IndexOf('(');
                        var c = go.AddComponent(FindType(open < 0 ? token : token.Substring(0, open)));
                        if (open < 0) continue;
                        foreach (var pair in token.Substring(open + 1).TrimEnd(')').Split(';').Select(a => a.Split('=')))
                        {
                            var f = c.GetType().GetField(pair[0].Trim());
                            var text = pair[1].Trim();
                            // @Name refers to the object of that name, found once all are built.
                            if (text.StartsWith("@")) references.Add(() => Assign(c, f, root.GetComponentsInChildren<Transform>().First(t => t.name == text.Substring(1))));
                            else f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, text)
                                : Convert.ChangeType(text, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                if (depth == 0) root = go;
                else go.transform.SetParent(stack[depth - 1].transform, false);
                if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
            }
            World.BuildingAssets = assets;
            references.ForEach(r => r());
            Fill(root);
            return root;
        }

        public static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
            ?? throw new ArgumentException("No component type " + name);

        /// <summary>Fills each empty public field from the descendant object of the field's name.</summary>
        public static void Fill(GameObject root)
        {
            foreach (var c in root.GetComponentsInChildren<Component>())
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (f.GetValue(c) is Object o && o) continue;
                    var target = c.transform.Find(f.Name) ?? root.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.gameObject.name == f.Name);
                    if (target == null) continue;
                    if (f.FieldType.IsArray && f.GetValue(c) == null)
                    {
                        // An array is filled from the children of the object of its name.
                        var items = target.Cast<Transform>().Select(t => t.gameObject.GetComponent(f.FieldType.GetElementType())).ToArray();
                        var array = Array.CreateInstance(f.FieldType.GetElementType(), items.Length);
                        Array.Copy(items, array, items.Length);
                        f.SetValue(c, array);
                    }
                    else Assign(c, f, target);
                }
        }

        private static void Assign(Component c, FieldInfo f, Transform target)
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, target.gameObject);
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, target.gameObject.GetComponent(f.FieldType));
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        /// <summary>
        /// Does nothing, where Unity resizes the image's rect to its sprite's size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
        public bool used { get; private set; }
        public void Use() => used = true;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.Networking
{
    public class DownloadHandlerAssetBundle
    {
        private readonly string _url;
        /// <summary>
        /// The crc is ignored here, while Unity fails a download whose CRC doesn't match a nonzero
        /// crc.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { _url = url; }
        public AssetBundle assetBundle => AssetBundle.Find(_url);
    }

    public class UnityWebRequest
    {
        public string url { get; }
        public DownloadHandlerAssetBundle downloadHandler { get; set; }
        /// <summary>
        /// Nothing goes over the network: the request counts as an error only when the host
        /// provides no bundle for its URL.
        /// </summary>
        public bool isError => downloadHandler?.assetBundle == null;
        public string error => isError ? "Not found: " + url : null;
        public UnityWebRequest(string url) { this.url = url; }
        public AsyncOperation Send() => new AsyncOperation();
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded => SceneManager.Loaded.Contains(name);
    }

    /// <summary>Loads the scenes a host registers as builders, at the start of the next frame.</summary>
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static readonly List<string> Loaded = new List<string>();
        private static readonly List<(string, AsyncOperation)> Queue = new List<(string, AsyncOperation)>();

        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(name, mode);

        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single) foreach (var s in Loaded.ToList()) UnloadScene(s);
            var op = new AsyncOperation { isDone = false };
            Queue.Add((name, op));
            return op;
        }

        public static bool UnloadScene(string name)
        {
            foreach (var go in World.Objects.Where(o => o.sceneName == name && o.transform.parent == null).ToList())
                Object.DestroyImmediate(go);
            return Loaded.Remove(name);
        }

        public static Scene GetSceneByName(string name) => new Scene { name = name };

        internal static void LoadQueued()
        {
            foreach (var (name, op) in Queue.ToList())
            {
                Queue.RemoveAt(0);
                if (!Builders.TryGetValue(name, out var build))
                {
                    Debug.LogError("Scene '" + name + "' couldn't be loaded");
                    continue;
                }
                World.LoadingScene = name;
                World.Build(build);
                World.LoadingScene = null;
                Loaded.Add(name);
                op.isDone = true;
            }
        }

        internal static void Reset()
        {
            Loaded.Clear();
            Queue.Clear();
        }
    }
}
