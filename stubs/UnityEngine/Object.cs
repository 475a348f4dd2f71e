// Stand-in for the Unity 4 engine (not the engine): objects, components and the messages that the
// scripts in src/ rely on, under the names the scripts use. Host.cs drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            clone.components.Clear();
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.Copy();
                copy.gameObject = clone;
                if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
                clone.components.Add(copy);
            }
            clone.transform = clone.GetComponent<Transform>();
            Host.AwakeObject(clone);
            return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Instantiate(original);
            Transform t = clone is GameObject g ? g.transform : ((Component)clone).transform;
            t.position = position;
            t.localRotation = rotation;
            return clone;
        }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Host.toDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = Host.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
            Object[] result = (Object[])Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result[i] = found[i];
            return result;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public string tag = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public GameObject() : this("New Game Object") { }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault(c => !c.destroyed);
        }

        /// <summary>Activating a never-awoken object awakes its behaviours, as in Unity.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Host.AwakeObject(this);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            if (active && !Host.Send(this, methodName) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Active objects only.</summary>
        public static GameObject Find(string name)
        {
            return Host.Live().FirstOrDefault(g => g.active && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.Live().FirstOrDefault(g => g.active && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Invoke and InvokeRepeating run on scaled time, so a time scale of 0 holds them.</summary>
        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Call(this, methodName, Time.time + time, -1)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.invokes.Add(new Host.Call(this, methodName, Time.time + time, repeatRate)); }
        public void CancelInvoke() { Host.invokes.RemoveAll(c => c.target == this); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            if (routine.MoveNext()) Host.coroutines.Add(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
    }
}
