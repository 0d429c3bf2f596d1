// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour.
// Plain and in memory; the frame loop that drives them is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public HideFlags hideFlags;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public static void Destroy(Object o, float t = 0f) { Engine.Destroy(o, t); }
        public static void DestroyImmediate(Object o) { Engine.DestroyNow(o); }
        public static Object Instantiate(Object o) { return Engine.Clone(o); }
        /// <summary>
        /// Position and rotation are applied only when the clone is a GameObject. Cloning a
        /// component leaves its object where the original was, whereas Unity places it at the given
        /// point.
        /// </summary>
        public static Object Instantiate(Object o, Vector3 position, Quaternion rotation)
        {
            Object clone = Engine.Clone(o);
            if (clone is GameObject go)
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            }
            return clone;
        }
        public static T Instantiate<T>(T o) where T : Object { return (T)Engine.Clone(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            // A child marks its whole root for keeping here, while Unity acts only on root objects
            // and warns when given a child.
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        internal Object MemberwiseCopy() { return (Object)MemberwiseClone(); }
        protected internal virtual void OnDestroyed() { }
        /// <summary>
        /// Gives the bare name, whereas Unity's Object.ToString adds the type in brackets, as in
        /// "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool sceneless, dontDestroy, activeField = true;
        readonly Transform t;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool sceneless)
        {
            this.name = name;
            this.sceneless = sceneless;
            // Every object gets a RectTransform here, while a GameObject made by this constructor
            // in Unity gets a plain Transform.
            t = new RectTransform();
            t.gameObjectInternal = this;
            components.Add(t);
            if (!sceneless) Engine.Register(this);
        }

        public Transform transform { get { return t; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeField; } }
        public bool activeInHierarchy
        {
            get { return activeField && !destroyed && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeField) return;
            bool was = activeInHierarchy;
            activeField = value;
            if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            // Unity allows one Rigidbody an object and answers a second request with null.
            if (typeof(Rigidbody).IsAssignableFrom(type) && GetComponent(type) != null) return null;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectInternal = this;
            Engine.FillSerializedFields(c);
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>()
        {
            List<T> all = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T typed) all.Add(typed);
            return all.ToArray();
        }
        /// <summary>
        /// Inactive children are searched too, here and in GetComponentsInChildren, whereas Unity's
        /// overloads without includeInactive skip components on inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null && (found as Object)) return found;
            foreach (Transform child in t.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null && (found as Object)) return found;
            }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>()
        {
            List<T> all = new List<T>();
            Collect(all);
            return all.ToArray();
        }
        void Collect<T>(List<T> all)
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T typed) all.Add(typed);
            foreach (Transform child in t.children) child.gameObject.Collect(all);
        }

        public void SendMessage(string methodName, object value = null) { Engine.Send(this, methodName, value); }

        public static GameObject Find(string name) { return Engine.Find(name); }
    }

    public class Component : Object
    {
        internal GameObject gameObjectInternal;
        internal bool awoken, started;

        public GameObject gameObject { get { return gameObjectInternal; } }
        public Transform transform { get { return gameObjectInternal.transform; } }
        public override string name { get { return gameObjectInternal.name; } set { gameObjectInternal.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return enabledField && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal bool done; }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
