// Stand-in for the Unity engine (not the engine itself): objects, components and transforms, kept in
// the plain list of the world that Host runs frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>Copies a GameObject with its components and children under parent, keeping its local values.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject can be copied here; Unity also takes a component, copies its whole
            // object and returns the copy's component.
            GameObject copy = (original as GameObject).Copy(parent);
            copy.name = original.name + "(Clone)";
            return copy as T;
        }

        /// <summary>Done in the destroy step of the frame that is t seconds on.</summary>
        public static void Destroy(Object obj, float t = 0) => Host.destroys.Add((obj as GameObject, Host.now + t));

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject gameObject in Host.objects)
            {
                Component found = gameObject.GetComponent(type);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static void DontDestroyOnLoad(Object target) => (target as GameObject).kept = true;

        /// <summary>A destroyed object equals null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        /// <summary>
        /// Any string is taken here; Unity throws for a tag not defined in its tag list.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Host.Send(behaviour, "Awake");
            }
            return component;
        }

        /// <summary>
        /// Only the whole name is compared; Unity also reads a name with '/' as a path down the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                // MemberwiseClone copies each field, started too, so a behaviour cloned after its
                // Start never gets Start, and references to objects in the copied tree still point
                // to the originals; Unity runs Start on clones and redirects such references to
                // the copies.
                copy.Attach(component.CopyTo());
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.Copy(copy.transform);
            }
            return copy;
        }

        /// <summary>Destroys this object with its components and children.</summary>
        internal void Remove()
        {
            // No OnDestroy message is sent here, unlike Unity.
            destroyed = true;
            Host.objects.Remove(this);
            components.ForEach(c => c.destroyed = true);
            while (transform.childCount > 0)
            {
                transform.GetChild(0).gameObject.Remove();
            }
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine up to its first yield; Host resumes it when its wait is over.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        /// <summary>Setting it keeps the local values.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Unity's parent setter instead keeps the world position, rotation and scale.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        internal Vector3 lossyScale => parent == null ? localScale : Vector3.From(parent.lossyScale.Num * localScale.Num);

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.inverse * value;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.From(parent.lossyScale.Num * localPosition.Num);
            set => localPosition = parent == null ? value : Vector3.From((parent.rotation.inverse * (value - parent.position)).Num / parent.lossyScale.Num);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }
    }

    public class Collider : Component
    {
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>The object's lossy scale: a sprite of one unit.</summary>
        public Bounds bounds => new Bounds { size = transform.lossyScale };
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>The audio device's stand-in: prints each sound it plays, with Time.time.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public void Play() => Report(clip, loop);
        public void PlayOneShot(AudioClip clip) => Report(clip, false);

        void Report(AudioClip sound, bool looping)
        {
            Console.WriteLine(FormattableString.Invariant($"{Time.time:0.00}s sound {sound.name} volume {volume:0.##}{(looping ? " loop" : "")}"));
        }
    }
}
