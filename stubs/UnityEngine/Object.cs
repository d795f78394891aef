// Stand-in for the Unity engine: objects, components and behaviours, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        static bool Alive(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Marks the object; it is removed at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is not null) Engine.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.keptOnLoad = true;
        }

        public static Object[] FindObjectsOfType(Type type) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in original.components.Where(c => c is not Transform))
                copy.Attach(c.Clone());
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool keptOnLoad;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed;
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            if (c is MonoBehaviour mb) mb.started = false;
            components.Add(c);
            Serializer.FillDefaults(c);
            Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            if (!components.Aggregate(false, (found, c) => Engine.Send(c, methodName) | found))
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int yieldedFrame;
    }

    /// <summary>
    /// Unity's serializer as the scripts see it: null public or [SerializeField] fields get an empty
    /// array, an empty string or a new [Serializable] object.
    /// </summary>
    static class Serializer
    {
        internal static void FillDefaults(object target)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized;
                    if (!serialized || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        object value = Activator.CreateInstance(ft);
                        FillDefaults(value);
                        f.SetValue(target, value);
                    }
                }
            }
        }
    }
}
