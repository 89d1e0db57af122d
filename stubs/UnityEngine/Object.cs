// Stand-in for the Unity engine: objects, components and the transform tree, written for this
// project (not Unity's code). The life cycle that drives them is in EngineHost.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || IsNull(a) && IsNull(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        /// <summary>Clones the object with its children into the loaded scene and wakes it.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return EngineHost.Clone(original, position, rotation);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) { EngineHost.destroyQueue.Add(obj); }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal EngineHost.Scene scene;
        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted here; Unity throws when a tag that is not defined in the project
        /// is assigned.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }

        /// <summary>A Transform subtype among the types (RectTransform) becomes the transform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            activeSelf = true;
            Type transformType = Array.Find(components, t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            transform = (Transform)Attach(transformType);
            scene = EngineHost.building ?? EngineHost.active;
            if (scene != null) { scene.objects.Add(this); }
            foreach (Type type in components)
            {
                if (type != transformType) { AddComponent(type); }
            }
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            EngineHost.Refresh(this);
        }

        Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component AddComponent(Type type)
        {
            Component component = Attach(type);
            EngineHost.Refresh(this);
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        /// <summary>Calls the named method, private ones too, on every component that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!Deliver(methodName, value)) { Debug.Log("SendMessage " + methodName + " has no receiver!"); }
        }

        /// <summary>SendMessage without the complaint where nothing receives it, as the engine's own events go.</summary>
        internal bool Deliver(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= EngineHost.Call(component, methodName, value);
            }
            return received;
        }

        /// <summary>Only active objects of the loaded scene are found.</summary>
        public static GameObject Find(string name)
        {
            return EngineHost.Live().Find(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, and an empty array below, unlike Unity,
            // which throws.
            return EngineHost.Live().Find(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineHost.Live().FindAll(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        internal Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is Behaviour behaviour) { behaviour.awoken = behaviour.started = behaviour.live = false; }
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; EngineHost.Refresh(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new EngineHost.Pending(this, methodName, Time.time + time));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Positions add up the parents' positions; rotation and scale are the object's own.</summary>
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        /// <summary>
        /// Unlike Unity, the rotation is the object's own and is not combined with its parents'
        /// rotations.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // Unity turns and scales the local position by the parents' rotation and scale; here
            // it is only added, so a child of a rotated or scaled parent sits elsewhere than it
            // would in Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) { parentTransform.children.Remove(this); }
                parentTransform = value;
                if (value != null) { value.children.Add(this); }
                position = world;
                EngineHost.Refresh(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        /// <summary>Finds a child by name or by a "a/b/c" path, inactive children too.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.Find(c => c.name == part);
                if (found == null) { return null; }
            }
            return found;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }
    }

    /// <summary>
    /// Empty here, unlike Unity's RectTransform, which adds anchors, a pivot and a size.
    /// </summary>
    public class RectTransform : Transform { }
}
