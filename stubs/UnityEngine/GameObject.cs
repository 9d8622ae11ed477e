// Stand-in for Unity's scene objects: Object, GameObject, Component, Transform, RectTransform and
// MonoBehaviour. The scenes themselves are not in the project, so what they would have held is a
// blank placeholder: GameObject.Find makes a blank active object when no object of that name exists
// at all, transform.Find makes a missing child, and GetComponent adds a missing engine component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object => (T)original.MemberwiseClone();

        /// <summary>The components of type T on active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>The child of that name, or a blank new one where the scene would have held it.</summary>
        public Transform Find(string childName)
        {
            var child = children.FirstOrDefault(c => c.gameObject.name == childName);
            if (child != null) return child;
            var blank = new GameObject(childName);
            blank.transform.parent = this;
            return blank.transform;
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();

        internal bool IsUnder(Transform root)
        {
            for (var t = this; t != null; t = t.parent) if (t == root) return true;
            return false;
        }
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        internal bool Awoken, Started;

        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Invoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Engine.CancelInvoke(this);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            Engine.Objects.Add(this);
        }

        internal IEnumerable<MonoBehaviour> Scripts => components.OfType<MonoBehaviour>();

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            var was = activeInHierarchy;
            active = value;
            var subtree = Engine.Objects.Where(o => o.transform.IsUnder(transform)).ToList();
            if (activeInHierarchy) Engine.Awaken(subtree.SelectMany(o => o.Scripts).ToList());
            else if (was) Engine.StopCoroutines(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(typeof(T));

        Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        /// <summary>A component of type T or a subclass; a missing engine component is added blank.</summary>
        public T GetComponent<T>() where T : Component
        {
            var found = GetComponents<T>().FirstOrDefault();
            if (found != null || typeof(MonoBehaviour).IsAssignableFrom(typeof(T)) || typeof(T).Assembly != typeof(GameObject).Assembly) return found;
            return (T)Add(typeof(T));
        }

        public T[] GetComponents<T>() where T : Component => components.Prepend(transform).OfType<T>().ToArray();

        /// <summary>Calls the method on every script of this object, private ones included.</summary>
        public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);

        /// <summary>The first active object of that name; null when only inactive ones have it; else a blank new one.</summary>
        public static GameObject Find(string name)
        {
            var named = Engine.Objects.Where(o => o.name == name).ToList();
            if (named.Count == 0) return new GameObject(name);
            return named.FirstOrDefault(o => o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }
}
