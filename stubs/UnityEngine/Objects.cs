// Stand-in for the Unity engine's object model: game objects, their components and the script base
// class, with Awake, coroutines by name and messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        private readonly List<Component> components = new List<Component>();

        // Every object has a Transform; the scripts on an active object are woken as they are added.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent(typeof(Transform));
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        // Activating wakes the scripts that were added while the object was inactive.
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                {
                    Engine.Awake(script);
                }
            }
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component) Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf && component is MonoBehaviour script)
            {
                Engine.Awake(script);
            }
            return component;
        }

        public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the method of that name, public or private, on each script of an active object.
        public void SendMessage(string methodName, object value = null)
        {
            if (activeSelf)
            {
                foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                {
                    Engine.Call(script, methodName, value);
                }
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        // Runs the named method at once up to its first yield; the frames resume it from there.
        public void StartCoroutine(string methodName)
        {
            Engine.Run(new Engine.Coroutine(this, methodName, (IEnumerator) Engine.Call(this, methodName, null)));
        }

        // Ends every coroutine this script started under that name.
        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 right => rotation * Vector3.right;

        // Turns the object's rotation and its position about point, around a world axis.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        // Moves along the object's own axes.
        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    public class Material
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class Light : Behaviour { }

    public class Animator : Behaviour { }

    public class Collider : Component { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
