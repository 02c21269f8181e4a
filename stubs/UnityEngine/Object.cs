// Stand-in for the Unity engine (not a renderer): its objects, components and hierarchy, enough for the game's code to run.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.DestroyTree();
            }
            else if (obj is Component c && !c.destroyed)
            {
                c.gameObject.components.Remove(c);
                c.Kill();
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is Component c)
            {
                return c.gameObject.Clone().GetComponent(c.GetType()) as T;
            }
            return (original as GameObject).Clone() as T;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.keep = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal bool isAsset;
        bool active = true;

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && !isAsset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name = "GameObject") : this(name, false)
        {
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            this.isAsset = isAsset;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!isAsset)
            {
                Engine.roots.Add(transform);
            }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (!value)
            {
                Engine.StopCoroutines(this);
            }
            Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType) ?? AddComponent(type);
        }

        public bool TryGetComponent<T>(out T component) where T : Component
        {
            component = components.Find(c => c is T) as T;
            return component != null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            foreach (FieldInfo f in type.GetFields())
            {
                if (f.FieldType == typeof(Sprite[]) && f.GetValue(c) == null)
                {
                    f.SetValue(c, new Sprite[] { new Sprite(), new Sprite(), new Sprite() });
                }
            }
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        internal GameObject Clone()
        {
            GameObject clone = new GameObject(name + "(Clone)");
            clone.Copy(this);
            Engine.Wake(clone);
            return clone;
        }

        void Copy(GameObject original)
        {
            active = original.active;
            transform.localPosition = original.transform.localPosition;
            transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    Component copy = (Component)Activator.CreateInstance(c.GetType());
                    copy.gameObject = this;
                    components.Add(copy);
                }
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = new GameObject(child.name);
                childCopy.transform.SetParent(transform);
                childCopy.Copy(child.gameObject);
            }
        }

        internal void DestroyTree()
        {
            if (destroyed)
            {
                return;
            }
            transform.Detach();
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            destroyed = true;
            foreach (Component c in components.ToArray())
            {
                c.Kill();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal void Kill()
        {
            destroyed = true;
            (this as MonoBehaviour)?.routines.Clear();
            if (this is MonoBehaviour mb && mb.awoken)
            {
                Engine.Call(mb, "OnDestroy");
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Detach();
            parentTransform = newParent;
            (newParent == null ? Engine.roots : newParent.children).Add(this);
            Engine.Wake(gameObject);
        }

        internal void Detach()
        {
            (parentTransform == null ? Engine.roots : parentTransform.children).Remove(this);
        }

        public void SetAsLastSibling()
        {
            SetParent(parentTransform);
        }

        /// <summary>Finds the child at a/b path; a part the placeholder prefab lacks is made on first use.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.children.Find(c => c.name == part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(t);
                }
                t = next;
            }
            return t;
        }

        public Transform GetChild(int index)
        {
            while (children.Count <= index)
            {
                new GameObject(children.Count.ToString()).transform.SetParent(this);
            }
            return children[index];
        }
    }
}
