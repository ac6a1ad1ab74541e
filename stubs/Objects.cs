// Stand-in for the Unity engine (UnityEngine): objects, components and transforms.
// Only what the game's scripts and the host call; nothing is drawn and no physics runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // A destroyed object compares equal to null and reads false, as in Unity.
        internal virtual bool alive { get { return !destroyed; } }

        public static implicit operator bool(Object o) { return !(o is null) && o.alive; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.alive, bNull = b is null || !b.alive;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o is null && !alive; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // The original is cast to GameObject, so instantiating a component throws an invalid
            // cast here; Unity copies the component's object and returns the copied component.
            return (T)(Object)Engine.Copy((GameObject)(Object)original);
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object o)
        {
            // Any other object, a component included, is ignored here, unlike Unity, which removes
            // a destroyed component.
            if (o is GameObject go) Engine.toDestroy.Add(go);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        bool active = true;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            isAsset = Engine.makingAssets;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (!isAsset) Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (!isAsset) Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
            {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A message that no component takes is dropped silently; Unity by default logs an
                // error that it has no receiver.
                if (m != null)
                    Engine.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool alive { get { return !(gameObject is null) && gameObject.alive; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        /// <summary>
        /// Prints only the type name; Unity prints the object's name followed by the type in
        /// parentheses.
        /// </summary>
        public override string ToString() { return GetType().Name; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            string name = routine.GetType().Name;
            name = name.StartsWith("<") ? name.Substring(1, name.IndexOf('>') - 1) : name;
            var co = new Coroutine { owner = this, routine = routine, name = name };
            Engine.coroutines.Add(co);
            Engine.Step(co);
            return co;
        }

        // Finds the method by name, private ones too.
        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in Engine.coroutines)
                if (co.routine == routine) co.done = true;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal int frame;
        internal double until;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localEulerAngles;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        // No rotation or scale enters the sum.
        public Vector3 position
        {
            get { return _parent is null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent is null ? value : value - _parent.position; }
        }

        public Vector3 localEulerAngles
        {
            get { return _localEulerAngles; }
            set { _localEulerAngles = Wrap(value); }
        }

        public Vector3 eulerAngles
        {
            // Angles add per axis here; Unity composes rotations, which agrees with this only when
            // they turn about one axis.
            get { return _parent is null ? _localEulerAngles : Wrap(_parent.eulerAngles + _localEulerAngles); }
            set { localEulerAngles = _parent is null ? value : value - _parent.eulerAngles; }
        }

        static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }

        static float Wrap(float a)
        {
            a = (a % 360 + 360) % 360;
            return a >= 360 ? 0 : a;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (!(_parent is null)) _parent.children.Remove(this);
                _parent = value;
                if (!(value is null)) value.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // A direct child by name; one that is destroyed this frame is still found.
        public Transform FindChild(string childName)
        {
            // The name is compared whole; Unity would follow a name with slashes as a path.
            foreach (var c in children)
                if (c.name == childName) return c;
            return null;
        }
    }
}
