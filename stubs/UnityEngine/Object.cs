// A plain stand-in for the Unity engine: just enough of it for the game's scripts to run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Gives the short type name, as in "Lamp (Light)", where Unity writes the full name, "Lamp
        /// (UnityEngine.Light)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent); }

        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.ScheduleDestroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Marks the root of the object's hierarchy, so a child object keeps its whole tree,
            // whereas Unity applies DontDestroyOnLoad only to root objects and warns for a child.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (Component c in go.components) if (c is T t && !c.destroyed) found.Add(t);
            }
            return found.ToArray();
        }
    }

    /// <summary>Instantiate: deep copy of an object tree, remapping references inside the tree to the copies.</summary>
    static class Cloner
    {
        public static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = Engine.suspendLifecycle;
            Engine.suspendLifecycle = true;
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            else { copy.transform.position = source.transform.position; copy.transform.rotation = source.transform.rotation; copy.transform.localScale = source.transform.lossyScale; }
            Engine.suspendLifecycle = wasBuilding;
            Engine.Refresh(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                map[c] = copy.AddComponent(c.GetType());
            }
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        // Unity copies what it serializes: every field of its own components, and the public
        // fields of scripts; private state of a script starts afresh.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields marked SerializeField are not copied here, and readonly
                    // fields are, both unlike Unity; any other private field of a script keeps
                    // what the new component got from its initializer.
                    bool serialized = !f.IsDefined(typeof(NonSerializedAttribute), false) && (t.Assembly == typeof(Object).Assembly || f.IsPublic);
                    if (serialized) f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
                }
            if (from is Behaviour b) ((Behaviour)to).enabledSelf = b.enabledSelf;
        }

        internal static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || depth > 8) return value;
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Events.UnityEvent e)
                return e.CopyFor(d => d.Target is Object t && map.TryGetValue(t, out Object to) ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : d);
            Type type = value.GetType();
            if (type.IsPrimitive || value is string || type.IsEnum) return value;
            if (value is Array array)
            {
                Type elem = type.GetElementType();
                Array copy = Array.CreateInstance(elem, array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(CopyValue(item, map, depth + 1));
                return list;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
            {
                object copy = type.IsValueType ? value : Activator.CreateInstance(type, true);
                if (copy == null) return value;
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                return copy;
            }
            // Types Unity does not serialize, such as Dictionary, come back as the same instance,
            // so the copy shares them with the original, whereas in Unity such a field of the copy
            // starts afresh.
            return value;
        }
    }
}
