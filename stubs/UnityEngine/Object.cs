// A plain stand-in for Unity's objects, components and transforms, not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, null, false);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, position, rotation, null);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Copy(original, parent, c =>
            {
                c.transform.position = position;
                c.transform.rotation = rotation;
            });
        }

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            // worldPositionStays is ignored: the copy always keeps the original's local position,
            // rotation and scale under the new parent, whereas Unity places it at the original's
            // world position when the flag is true.
            return Copy(original, parent, c => { });
        }

        static GameObject Copy(GameObject original, Transform parent, Action<GameObject> place)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Clone(original, parent, map);
            copy.name += "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                // Only public instance fields are carried over, so private serialized fields and
                // properties keep their defaults, while Unity also copies private fields marked
                // SerializeField.
                foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(pair.Key);
                    if (value is UnityEvent e)
                    {
                        value = e.Copy(map);
                    }
                    else if (value != null && map.TryGetValue(value, out object mapped))
                    {
                        value = mapped;
                    }
                    field.SetValue(pair.Value, value);
                }
            }
            place(copy);
            Engine.Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject o, Transform parent, Dictionary<object, object> map)
        {
            var c = new GameObject(o.name, o.transform.GetType());
            map[o] = c;
            map[o.transform] = c.transform;
            c.tag = o.tag;
            c.activeSelf = o.activeSelf;
            c.transform.SetParent(parent, false);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            c.transform.localScale = o.transform.localScale;
            foreach (var component in o.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(component.GetType());
                n.gameObject = c;
                c.components.Add(n);
                map[component] = n;
            }
            foreach (var child in o.transform.children.ToList())
            {
                Clone(child.gameObject, c.transform, map);
            }
            return c;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.destroying.Add((obj, Engine.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is GameObject g ? g.transform : ((Component)target).transform;
            while (t.parent != null)
            {
                t = t.parent;
            }
            t.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public GameObject(string name = "New Game Object", params Type[] types)
        {
            this.name = name;
            Type t = types.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            components.Add((Component)Activator.CreateInstance(t));
            components[0].gameObject = this;
            foreach (var type in types.Where(x => x != t))
            {
                var c = (Component)Activator.CreateInstance(type);
                c.gameObject = this;
                components.Add(c);
            }
            Engine.all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Deactivating runs no OnDisable here, unlike Unity.
            activeSelf = value;
            if (value)
            {
                Engine.Wake(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here, whereas Unity calls them at once when the object is
            // active.
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            return new[] { GetComponent<T>() }.Concat(transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()))
                .FirstOrDefault(c => c != null);
        }

        public static GameObject Find(string name)
        {
            return Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, where Unity throws.
            return Engine.all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public new string name => gameObject.name;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        public List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.rotation * Vector3.Scale(parent.lossyScale, localPosition) + parent.position;
            set => localPosition = parent == null ? value : Vector3.Scale(parent.lossyScale.Inverse(), Quaternion.Inverse(parent.rotation) * (value - parent.position));
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 eulerAngles
        {
            // Set-only in this stub; Unity's eulerAngles can also be read.
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 up
        {
            get => rotation * Vector3.up;
            set => rotation = Quaternion.FromToRotation(Vector3.up, value);
        }

        public Vector3 right
        {
            get => rotation * Vector3.right;
            set => rotation = Quaternion.FromToRotation(Vector3.right, value);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 at = position;
            Quaternion turn = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = at;
                rotation = turn;
            }
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            // relativeTo is ignored, so the turn is always about local axes, unlike Unity, which
            // turns about world axes for Space.World.
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        public static void print(object message)
        {
            Engine.output.WriteLine(message);
        }
    }
}
