// Stand-in for the Unity engine, not the engine: objects, game objects and their components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // True while the object exists.
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Removes a game object at the end of the frame in which the delay has passed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Passing a component does nothing in this stub, unlike Unity, which removes that
            // component.
            if (obj is GameObject gameObject)
            {
                gameObject.destroyAt = Math.Min(gameObject.destroyAt, Time.time + t);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        /// <summary>
        /// Returns an active copy of a game object with its components and their field values.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            // Only the object's own components are copied here, unlike Unity, which also copies
            // its children.
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                // The copy is shallow, so fields that refer to the original's objects still point
                // there, unlike Unity, which redirects them to the copy.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            copy.Wake();
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal float destroyAt = float.PositiveInfinity;
        internal bool kept;

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Wake();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
            {
                Wake();
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponent<T>() ?? Engine.objects.Where(o => o.transform.parent == transform)
                .Select(o => o.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        // Calls the method on each component that has it, without the argument where it takes none.
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no component takes is ignored silently here, unlike Unity, which logs
            // an error by default.
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName, value);
            }
        }

        // Awake runs once, when a behaviour is first on an active object.
        internal void Wake()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                behaviour.awoken = true;
                behaviour.Call("Awake", null);
            }
        }

        internal void Remove()
        {
            if (destroyed)
            {
                return;
            }
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component component in components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour && behaviour.awoken)
                {
                    behaviour.Call("OnDestroy", null);
                }
            }
            foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == transform).ToArray())
            {
                child.Remove();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 up = new Vector3(0f, 1f, 0f);

        // World position: the parent's position plus the local one.
        public Vector3 position
        {
            // Only the parent's position is added here, unlike Unity, which also applies the
            // parent's rotation and scale.
            get => parent == null ? localPosition : Offset(parent.position, localPosition, 1f);
            set => localPosition = parent == null ? value : Offset(value, parent.position, -1f);
        }

        // The world position stays when the parent changes.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }

        static Vector3 Offset(Vector3 a, Vector3 b, float sign)
        {
            return new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);
        }
    }
}
