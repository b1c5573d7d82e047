// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        public Transform transform { get; private set; }
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObjectRef = this;
            components.Add(transform);
            Engine.Register(this);
        }
        // As in Unity, new GameObject(name, typeof(RectTransform)) gets a RectTransform in place of its Transform.
        public GameObject(string name, params Type[] types) : this(name, Array.IndexOf(types, typeof(RectTransform)) >= 0)
        {
            foreach (Type t in types) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } internal set { activeSelfValue = value; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            activeSelfValue = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T found = t.gameObject.GetComponent<T>();
                if (found != null && !found.Equals(null)) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = this;
            if (type == typeof(RectTransform)) return transform;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            c.OnAdded();
            Engine.Refresh(this);
            return c;
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool rootOnly = name.StartsWith("/");
            if (rootOnly) parts = parts.Skip(1).ToArray();
            foreach (GameObject go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != parts[0]) continue;
                if (rootOnly && go.transform.parent != null) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        public GameObject gameObject { get { return gameObjectRef; } }
        public Transform transform { get { return gameObjectRef.transform; } }
        public string tag { get { return gameObjectRef.tag; } }
        public override string name { get { return gameObjectRef.name; } set { gameObjectRef.name = value; } }

        public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObjectRef.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObjectRef.GetComponents<T>(); }

        internal virtual void OnAdded() { }
    }

    public class Behaviour : Component
    {
        internal bool enabledSelf = true;
        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (value == enabledSelf) return;
                enabledSelf = value;
                Engine.Refresh(gameObject);
            }
        }
    }
}
