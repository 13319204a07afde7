// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): only the members that the game's scripts call. The frame loop that
// drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Alive(Object o) => o is not null && !o.destroyed;

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b) =>
            Alive(a) && Alive(b) ? ReferenceEquals(a, b) : !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => o is Object x ? this == x : o is null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) { if (Alive(o)) Engine.doomed.Add(o); }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Engine.Clone(original);
            var t = copy is GameObject g ? g.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static Object FindObjectOfType(Type type) => Engine.Live().FirstOrDefault(type.IsInstanceOfType);
        /// <summary>
        /// Only the components of active objects are searched, so asking for GameObject finds
        /// nothing here, unlike Unity, where GameObjects can be found this way.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live().OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isActive = true;
        internal bool template;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => isActive && !destroyed && !template && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => isActive; set => SetActive(value); }

        public void SetActive(bool value)
        {
            isActive = value;
            Engine.Sync(this);
        }

        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            Engine.Sync(this);
            return c;
        }

        internal Component AddCopy(Component c) => Attach(c);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public void SendMessage(string method) => Send(method, null, false);
        public void SendMessage(string method, object value) => Send(method, new[] { value }, false);

        internal void Send(string method, object[] args, bool quiet)
        {
            bool found = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                found |= Engine.Call(b, method, args);
            if (!found && !quiet)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        /// <summary>
        /// Only whole names are compared here, unlike Unity, where a name containing '/' is
        /// followed as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public void SendMessage(string method) => gameObject.SendMessage(method);

        internal virtual Component CopyTo(GameObject owner)
        {
            // MemberwiseClone copies fields shallowly, so a field that points at another object in
            // the copied hierarchy still points at the original. Unity's Instantiate remaps such
            // references to the new copies.
            var c = (Component)MemberwiseClone();
            c.destroyed = false;
            return owner.AddCopy(c);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set { isEnabled = value; if (gameObject != null) Engine.Sync(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        internal override Component CopyTo(GameObject owner)
        {
            var c = (MonoBehaviour)base.CopyTo(owner);
            c.awoken = c.onEnabled = c.started = false;
            return c;
        }

        public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.Pending(this, method, Engine.now + time));
        public void CancelInvoke() => Engine.invokes.RemoveAll(p => ReferenceEquals(p.Owner, this));
        public void CancelInvoke(string method) => Engine.invokes.RemoveAll(p => ReferenceEquals(p.Owner, this) && p.Method == method);
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine(this, routine), true);
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => ReferenceEquals(r.Owner, this));
    }
}
