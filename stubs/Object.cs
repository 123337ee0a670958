// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): a plain tree of game objects with components, Unity's lifecycle calls
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) and Instantiate as a deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>
    /// Equality is plain reference equality, so a destroyed component still compares unequal to
    /// null, unlike Unity's Object, whose == treats destroyed objects as null.
    /// </summary>
    public class Object
    {
        string ownName;

        public virtual string name { get { return ownName; } set { ownName = value; } }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var copy = source.CloneTree(map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            copy.transform.SetParent(parent);
            if (parent == null)
                GameObject.Refresh(copy);
            return (T)map[original];
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Component) && type != typeof(object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsNotSerialized || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null))
                        continue;
                    if (Copyable(field.FieldType))
                        field.SetValue(to, CopyValue(field.GetValue(from), map));
                }
        }

        static bool Copyable(Type type)
        {
            if (type.IsArray)
                return Copyable(type.GetElementType());
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && type.Namespace != "System");
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out var copy) ? copy : obj;
                case Array array:
                    var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                        newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    return newArray;
            }
            var type = value.GetType();
            if (type.IsValueType || type == typeof(string))
                return value;
            var result = Activator.CreateInstance(type, true);
            CopyFields(value, result, map);
            return result;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.components.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Does nothing here, since Host.Unload destroys every component anyway, whereas Unity
        /// keeps such an object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components) : this(components, name)
        {
            Refresh(this);
        }

        GameObject(Type[] components, string name)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                Attach(type);
        }

        Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Host.components.Add(component);
            return component;
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(components.Select(c => c.GetType()).ToArray(), name);
            copy.activeSelf = activeSelf;
            for (int i = 0; i < components.Count; i++)
                map[components[i]] = copy.components[i];
            map[this] = copy;
            foreach (var child in transform.children)
                child.gameObject.CloneTree(map).transform.parentTransform = copy.transform;
            return copy;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = Attach(type);
            Refresh(this);
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Refresh(this);
        }

        internal static void Refresh(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                {
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Host.Call(mb, "Awake");
                    }
                    if (!go.activeInHierarchy)
                        return;
                    if (!mb.onEnableCalled && mb.enabled)
                    {
                        mb.onEnableCalled = true;
                        Host.Call(mb, "OnEnable");
                    }
                }
                else if (mb.onEnableCalled)
                {
                    mb.onEnableCalled = false;
                    Host.Call(mb, "OnDisable");
                }
                if (go.activeInHierarchy != active)
                    return;
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    Refresh(child.gameObject);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            Collect(result, includeInactive);
            return result.ToArray();
        }

        void Collect<T>(List<T> result, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            result.AddRange(components.OfType<T>());
            foreach (var child in transform.children)
                child.gameObject.Collect(result, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        internal bool destroyed;
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnableCalled, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>
    /// The engine's side that a host program drives: one call runs a frame.
    /// </summary>
    public static class Host
    {
        internal static readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Sets the frame time and the keys pressed, starts the live components not started yet,
        /// then updates every live started one.
        /// </summary>
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.keysDown = new HashSet<KeyCode>(keys);
            foreach (var mb in Live())
                if (!mb.started && Alive(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (var mb in Live())
                if (mb.started && Alive(mb))
                    Call(mb, "Update");
            Input.keysDown.Clear();
        }

        /// <summary>
        /// Destroys every object, as leaving a scene does.
        /// </summary>
        public static void Unload()
        {
            foreach (var component in components)
                component.destroyed = true;
            // Unlike Unity, no OnDisable is sent before OnDestroy when the scene is left.
            foreach (var mb in components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList())
                Call(mb, "OnDestroy");
            components.Clear();
        }

        static List<MonoBehaviour> Live() { return components.OfType<MonoBehaviour>().ToList(); }

        static bool Alive(MonoBehaviour mb) { return mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy; }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Call(MonoBehaviour mb, string name)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = mb.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            // A message declared to return IEnumerator is invoked, but its iterator is never
            // stepped, so its body never runs, whereas Unity runs such a Start as a coroutine.
            method?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
