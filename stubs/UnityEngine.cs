// Stand-in for the Unity engine: not Unity, only the members that src/ calls,
// with a small player loop (Player) for the host program that Unity would be.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity clones the whole object with its components; this stub copies only the name plus
        /// (Clone), the tag, position and rotation, and it casts original to GameObject.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Console.WriteLine("Instantiate " + copy.name + " at " + position);
            return copy;
        }

        /// <summary>
        /// Unity destroys the object at the end of the frame; this stub removes it from the scene
        /// at once, so later scene checks find it gone in the same frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Player.scene.Remove(obj as GameObject);
            Console.WriteLine("Destroy " + obj.name);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.scene.Add(this);
        }

        /// <summary>Adds the component and, for a script, runs its top-level code (Main) as it loads.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour script) script.Call("Main");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        List<IEnumerator> coroutines = new List<IEnumerator>();
        bool started;

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }

        internal object Call(string method) => GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(this, null);

        internal void PlayFrame()
        {
            if (!started)
            {
                started = true;
                if (Call("Start") is IEnumerator routine) StartCoroutine_Auto(routine);
            }
            Call("Update");
            // Unity calls OnGUI once per GUI event, often several times a frame; this stub calls
            // it once per frame, after Update.
            Call("OnGUI");
            foreach (IEnumerator routine in coroutines.ToArray())
                if (IsOver(routine.Current) && !routine.MoveNext()) coroutines.Remove(routine);
        }

        static bool IsOver(object yielded) => yielded is WaitForSeconds wait ? (wait.seconds -= Time.deltaTime) <= 0
            : yielded is WWW www ? www.download.IsCompleted : true;
    }

    public class Camera : Behaviour
    {
        public Rect pixelRect;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component { }

    public class Texture : Object { }

    public class GUISkin : Object { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion { }

    public struct Color
    {
        public static Color clear => new Color();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public enum ScaleMode { ScaleToFit }

    public static class GUI
    {
        public static GUISkin skin;
        public static Color backgroundColor;
        /// <summary>What the current frame drew: each control's rect, and its label or texture name.</summary>
        public static readonly List<(Rect rect, string content)> drawn = new List<(Rect rect, string content)>();

        public static bool Button(Rect position, string text)
        {
            drawn.Add((position, text));
            return Input.clicked && Input.clickX >= position.x && Input.clickX < position.x + position.width
                && Input.clickY >= position.y && Input.clickY < position.y + position.height;
        }

        public static bool Button(Rect position, Texture image) => Button(position, image?.name);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            drawn.Add((position, image?.name));
        }
    }

    public static class Screen
    {
        public static int width = 728, height = 480;
        public static bool lockCursor;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3];
        internal static bool clicked;
        internal static float clickX, clickY;

        public static bool GetMouseButton(int button) => held[button];

        /// <summary>Host side: presses a mouse button; a left press clicks at (x, y), top-left pixels, in the next frame.</summary>
        public static void Press(int button, float x = 0, float y = 0)
        {
            held[button] = true;
            if (button == 0) (clicked, clickX, clickY) = (true, x, y);
        }

        public static void Release(int button) => held[button] = false;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Application
    {
        /// <summary>
        /// Unity loads the level in the next frame; this stub only prints the name and empties the
        /// scene at once.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Console.WriteLine("LoadLevel " + name);
            Player.scene.Clear();
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WWW : IDisposable
    {
        public Texture texture;
        internal readonly Task download;

        public WWW(string url) { download = Download(url); }

        /// <summary>Holds nothing native to free: the download's HttpClient is disposed as it ends.</summary>
        public void Dispose() { }

        async Task Download(string url)
        {
            try
            {
                using HttpClient client = new HttpClient();
                await client.GetByteArrayAsync(url);
                texture = new Texture { name = url };
            }
            catch (Exception e)
            {
                Console.WriteLine("WWW " + url + " failed: " + e.Message);
            }
        }
    }

    /// <summary>Host side: the scene's objects and the frame step of Unity's player loop.</summary>
    public static class Player
    {
        public static readonly List<GameObject> scene = new List<GameObject>();

        /// <summary>Plays one frame of the given length for every script still in the scene.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            GUI.drawn.Clear();
            foreach (GameObject gameObject in scene.ToArray())
                if (scene.Contains(gameObject))
                    foreach (Component component in gameObject.components.ToArray())
                        if (component is MonoBehaviour script) script.PlayFrame();
            Input.clicked = false;
        }
    }
}
