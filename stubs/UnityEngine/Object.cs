// Stand-in for the Unity engine's Object: names, the engine's null for destroyed objects,
// Instantiate, Destroy, DontDestroyOnLoad and FindObjectsOfType.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            Engine.Clone(source, map);
            return (T)map[original];
        }

        /// <summary>
        /// Destroys at once, with OnDestroy and the children's destruction happening inside the
        /// call. Unity waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                Engine.DestroyObject(go);
            else if (obj is Component c)
                Engine.DestroyComponent(c);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            // For a child this marks the root of its hierarchy. Unity accepts only root
            // GameObjects and warns otherwise.
            go.transform.root.gameObject.kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.Objects)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components)
                {
                    if (c is T t && !c.destroyed)
                        found.Add(t);
                }
            }
            return found.ToArray();
        }
    }
}
