// Stand-in of the Unity engine, not Unity itself: a plain replacement, written from the game's
// scripts, with only the members that they, the player and the frame loop (Engine.cs) use.
// This file: objects, components and the plain components that the scenes are built from.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null) Engine.Destroy(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, inScene;

        public GameObject(string name)
        {
            this.name = name;
            Engine.Add(this);
            AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component { return (T)Engine.Attach(this, typeof(T)); }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public Renderer renderer { get { return owner.renderer; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GUIText guiText { get { return owner.guiText; } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Halo : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        // No parents here, so the local position is the position.
        public Vector3 localPosition { get { return position; } set { position = value; } }

        /// <summary>
        /// Adds the offsets along the world axes; Unity's Translate moves along the object's own
        /// axes by default.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain field: unlike Unity's Renderer.material, reading it makes no copy of the
        /// material.
        /// </summary>
        public Material material;
        public bool enabled = true;
    }

    public class Material : Object { }

    public class Texture2D : Object { }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Engine.Print("sound: " + name + " #" + (System.Array.IndexOf(GetComponents<AudioSource>(), this) + 1));
        }
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal virtual Vector3 extents { get { return new Vector3(0, 0, 0); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 extents { get { return new Vector3(size.x / 2, size.y / 2, size.z / 2); } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 extents { get { return new Vector3(radius, radius, radius); } }
    }

    public class Collision
    {
        public Collider collider;
    }

    /// <summary>
    /// Always orthographic, and its rotation is ignored; a Unity camera made in code is
    /// perspective.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The first scene object with a Camera, with no check of the MainCamera tag that Unity
        /// uses.
        /// </summary>
        public static Camera main { get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

        float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        // Orthographic, looking along +z.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Ray(new Vector3(eye.x + (position.x / Screen.width * 2 - 1) * halfWidth,
                eye.y + (position.y / Screen.height * 2 - 1) * orthographicSize, eye.z), new Vector3(0, 0, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(((position.x - eye.x) / halfWidth + 1) / 2 * Screen.width,
                ((position.y - eye.y) / orthographicSize + 1) / 2 * Screen.height, position.z - eye.z);
        }
    }
}
