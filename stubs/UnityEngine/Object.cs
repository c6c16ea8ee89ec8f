// Stand-in for the Unity engine, not the engine itself: objects, components, transforms and the two physics
// components, with only the members that src/ and play/ call. It renders nothing. As in the engine, a destroyed
// object compares equal to null and tests false.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Models objects, components and transforms on top of the shared scene list. Each new
    /// GameObject registers itself there, Destroy queues it for removal at the end of the frame,
    /// and the implicit bool and == treat a destroyed object as null. Instantiate deep-copies a
    /// template and remaps references into the copy, and Transform combines the parent's position
    /// with its z rotation.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        internal virtual bool alive => true;

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = !a, bGone = !b;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && exists.alive;

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies the object with its children and components into the scene; references to the original's own
        /// objects and components point at the copy's, and the copy's behaviours are woken.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in copies)
            {
                if (!(pair.Key is Component) || pair.Key is Transform)
                {
                    continue;
                }
                for (var type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && copies.ContainsKey(o) ? copies[o] : value);
                    }
                }
            }
            foreach (Object c in copies.Values)
            {
                if (c is MonoBehaviour b && b.gameObject.activeInHierarchy)
                {
                    Engine.Awake(b);
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    copies[c] = copy.AddComponent(c.GetType());
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Anything but a GameObject is ignored, unlike Unity, where destroying a component
            // removes it from its object.
            if (obj is GameObject g && g && !g.dying)
            {
                g.dying = true;
                Engine.dying.Add(g);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.scene)
            {
                T found = g.GetComponent<T>();
                if (found != null && g.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // A component passed here fails the cast and throws, unlike Unity, which keeps the
            // component's object.
            Engine.kept.Add((GameObject)target);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool dying;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.scene.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        internal override bool alive => !destroyed;

        /// <summary>
        /// Active, in the scene and not about to be destroyed: the engine sends it messages.
        /// </summary>
        internal bool running => activeSelf && !dying && (transform.parent is null || transform.parent.gameObject.running);

        public void SetActive(bool value)
        {
            // Only the flag changes; unlike Unity, no OnEnable or OnDisable is sent.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(System.Type type)
        {
            var c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.scene)
            {
                if (g.name == name && g.activeInHierarchy)
                {
                    return g;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool alive => gameObject.alive;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation;

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 up => rotation * new Vector3(0, 1, 0);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal bool seen;

        public Vector2 position => transform.position;
    }

    /// <summary>
    /// A box of the given size centred on its object; every collider here is a trigger.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }
}
