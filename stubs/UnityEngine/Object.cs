// Stand-in for the Unity engine, which no registry serves: objects, components and scripts, with only
// the members that the scripts in src/ call. Not Unity; see Engine.cs for the frame step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// A destroyed object tests false, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }

        /// <summary>
        /// Takes effect at the end of the frame in which Time.time reaches now + t.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.pending.Add((obj, Time.time + t));
        }

        /// <summary>
        /// A live copy of the object with copies of its components and their field values, at that pose.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                {
                    script.started = false;
                }
                copy.components.Add(clone);
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            foreach (var type in components)
            {
                AddComponent(type);
            }
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method, private ones included, on every script of an active object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (activeSelf && !destroyed)
            {
                foreach (var component in components.ToArray())
                {
                    Engine.Call(component, methodName, value);
                }
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Live().FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }
}
