// A stand-in for the Unity engine, written from its callers: game objects, their components and
// the behaviours that the player loop in Engine.cs drives. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unlike Unity, which copies the whole object with its components, children and position,
        /// this stub makes a bare GameObject. The copy has only a Transform at the origin, the name
        /// with "(Clone)" added, and the same tag. An original that is not a GameObject throws an
        /// InvalidCastException here, whereas Unity clones any Object.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.tag = source.tag;
            return clone;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            scene.Add(this);
        }

        // Active itself and under active parents.
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(g => g.name == name && g.activeInHierarchy);
        }

        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
        public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
        public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Camera camera { get { return gameObject.camera; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Routine> routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine { body = routine };
            routines.Add(r);
            r.Resume();
        }

        // Stops the routines made by the iterator method of that name.
        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.body.GetType().Name.Contains("<" + methodName + ">"));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    internal class Routine
    {
        public IEnumerator body;
        public double wakeAt;
        public int frame;
        public bool done;

        public void Resume()
        {
            frame = Engine.frameCount;
            if (!body.MoveNext()) { done = true; return; }
            WaitForSeconds wait = body.Current as WaitForSeconds;
            wakeAt = Engine.time + (wait != null ? wait.seconds : 0f);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        // Turns about the object's own axes.
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// This is a plain field in the stub. In Unity, reading material gives the renderer its own
        /// copy of the shared material, named with " (Instance)" added. Here the assigned object
        /// itself comes back and no copy is made.
        /// </summary>
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        // The position's x and y are fractions of the screen; the inset is in pixels.
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }

        public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
    }

    public class AudioSource : Behaviour
    {
        float level = 1f;

        public AudioClip clip;
        public bool loop, playOnAwake = true, isPlaying;
        // The last clip played, so that a run can tell that a sound played.
        public AudioClip lastPlayed;

        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }

        public void Play() { isPlaying = true; lastPlayed = clip; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
    }

    public class Camera : Behaviour
    {
        public static Camera mainCamera
        {
            get
            {
                GameObject g = GameObject.scene.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.camera != null);
                return g == null ? null : g.camera;
            }
        }

        // A ray from the camera, with a 60 degree field of view, through a screen point (pixels
        // from the bottom left).
        public Ray ScreenPointToRay(Vector3 position)
        {
            float t = Mathf.Tan(30f * Mathf.Deg2Rad);
            Vector3 d = new Vector3((2 * position.x / Screen.width - 1) * t * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * t, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
    }
}
