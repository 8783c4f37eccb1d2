// Plain stand-in for the Unity engine (UnityEngine): the built-in components, the camera, physics
// queries, input, time and the application calls that the game's scripts make. Nothing is rendered,
// played or simulated: each component only keeps the state that its calls set.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        // Centred on the transform's position, with its scale as size: a sprite is one world unit across.
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class SpriteMask : Renderer
    {
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, since no clip plays; in Unity it turns false on its own
        /// when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        // The state that Play named last; Rebind clears it.
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
        public void Rebind() => state = null;
    }

    // An orthographic camera over a 1500 x 1000 pixel screen centred on its position.
    public class Camera : Behaviour
    {
        const float width = 1500, height = 1000;
        public float orthographicSize = 5;
        public float aspect = width / height;

        /// <summary>
        /// The camera's own enabled flag is not checked here; Unity's Camera.main takes only an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Host.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position
            + new Vector3((p.x / width - 0.5f) * 2 * orthographicSize * aspect, (p.y / height - 0.5f) * 2 * orthographicSize, p.z);

        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p), direction = Vector3.forward };
    }

    public static class Physics
    {
        // Hits an enabled BoxCollider on an active object whose box holds the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            // maxDistance and the ray's direction are ignored, only BoxColliders can be hit, and
            // the first in object order wins; Unity tests along the ray up to maxDistance against
            // every collider type and reports the nearest hit.
            hit = new RaycastHit
            {
                collider = Host.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<BoxCollider>())
                    .FirstOrDefault(c => c != null && c.enabled && Holds(c, ray.origin))
            };
            return hit.collider != null;
        }

        static bool Holds(BoxCollider c, Vector3 p)
        {
            var s = c.transform.localScale;
            var box = new Bounds(c.transform.position, new Vector3(s.x * c.size.x, s.y * c.size.y, s.z * c.size.z));
            return p.x >= box.min.x && p.x <= box.max.x && p.y >= box.min.y && p.y <= box.max.y;
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static Vector3 mousePosition => Host.mousePosition;
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key) && !Host.keysBefore.Contains(key);
        /// <summary>
        /// Only the left button (0) is ever down here; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Host.mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) => Host.pendingLevel = index;
        public static void LoadLevel(string name) => Host.pendingLevel = Array.IndexOf(Host.levels, name);

        /// <summary>
        /// Prints the URL to the console instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine(url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Random
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) => this.type = type;
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public sealed class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition, verticalNormalizedPosition;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

        void OnEnable() => current = this;
    }
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Advertisements
{
}
