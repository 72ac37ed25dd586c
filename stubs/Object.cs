// Stand-in for the Unity engine's scene objects (Object, Component, MonoBehaviour, GameObject,
// Transform, Vector3): the members the game's scripts call, doing what Unity does for them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        private bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed;
            bool bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Puts a copy of a prefab, with its components and children, into the scene.
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied in this stub, other objects fail the cast; Unity
            // also takes a component, copying its object and returning the copied component.
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject copy = ((GameObject)original).Copy(copies, null);
            foreach (Component component in copies.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value != null && copies.ContainsKey(value))
                        {
                            field.SetValue(component, copies[value]);
                        }
                    }
                }
            }
            copy.Wake();
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once in this stub; Unity waits until the end of the
            // current frame.
            obj.destroyed = true;
            obj.OnDestroyed();
        }

        internal virtual void OnDestroyed()
        {
        }

        // Active objects of a type in the scene, and the components on them.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.Components().Prepend<Object>(o)).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }

        internal override void OnDestroyed()
        {
            gameObject.Remove(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void Invoke(string methodName, float time)
        {
            Engine.Later(this, methodName, time);
        }

        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        private List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            scene.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        internal bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only Awake can follow in this stub; Unity also sends OnEnable and OnDisable.
            active = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            // The Transform is not in the component list in this stub, so
            // GetComponent<Transform>() gives null; Unity returns the object's transform.
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children are searched too in this stub; Unity's call without arguments
            // skips them.
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        // Active objects only, as in Unity.
        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        internal IEnumerable<Component> Components()
        {
            return components;
        }

        internal void Remove(Component component)
        {
            components.Remove(component);
        }

        // Awake runs once, when a behaviour's object is first active in the scene.
        internal void Wake()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awake)
                {
                    behaviour.awake = true;
                    behaviour.Send("Awake");
                }
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Wake();
            }
        }

        internal GameObject Copy(Dictionary<object, object> copies, Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            copy.transform.position = transform.position;
            copy.transform.SetParent(parent);
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components)
            {
                Component clone = component.Clone();
                if (clone is MonoBehaviour)
                {
                    ((MonoBehaviour)clone).awake = ((MonoBehaviour)clone).started = false;
                }
                copy.Attach(clone);
                copies[component] = clone;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copies, copy.transform);
            }
            return copy;
        }

        private void Attach(Component component)
        {
            component.name = name;
            component.gameObject = this;
            components.Add(component);
        }

        internal override void OnDestroyed()
        {
            scene.Remove(this);
            foreach (Component component in components.ToList())
            {
                Destroy(component);
            }
            foreach (Transform child in transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }

        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            if (this.parent != null)
            {
                this.parent.children.Remove(this);
            }
            this.parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
