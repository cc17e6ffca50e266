// Stand-in for the Unity engine's GameObject: a named, taggable holder of components with a
// RectTransform, shown or hidden by SetActive.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        internal bool asset;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new RectTransform());
            Engine.Register(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return active && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            // This only sets the flag. Unlike Unity, it sends no OnEnable or OnDisable and no
            // first-time Awake.
            active = value;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T));
            Attach(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                    return t;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.active)
                return;
            foreach (Component c in go.components)
            {
                if (c is T t && !c.destroyed)
                    found.Add(t);
            }
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, includeInactive, found);
        }

        /// <summary>
        /// Calls the named method, public or not, on every component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A missing receiver is passed over in silence. Unity's default logs an error when no
            // script has the method.
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (m != null && !c.destroyed)
                    Engine.Call(c, m, value);
            }
        }
    }
}
