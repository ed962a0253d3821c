// Stand-in for the Unity engine: GameObject, with Unity's activation rules (Awake once when first
// active, OnEnable/OnDisable as it or a parent is activated or deactivated).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        private bool m_activeSelf = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            s_all.Add(this);
            foreach (Type type in components.Where(type => !typeof(Transform).IsAssignableFrom(type)))
                AddComponent(type);
        }

        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => m_activeSelf && !m_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            if (activeInHierarchy)
                component.Activate();
            return component;
        }

        private void Attach(Component component)
        {
            component.m_gameObject = this;
            m_components.Add(component);
        }

        public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => FindInTree<T>(this);

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found)
                    return found;
            return default;
        }

        private static T FindInTree<T>(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
                return default;
            if (gameObject.GetComponent<T>() is T found)
                return found;
            foreach (Transform child in gameObject.transform.m_children)
                if (FindInTree<T>(child.gameObject) is T inChild)
                    return inChild;
            return default;
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
                return;
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            HierarchyChanged(wasActive);
        }

        internal void HierarchyChanged(bool wasActive)
        {
            if (activeInHierarchy != wasActive)
                Propagate(!wasActive);
        }

        private void Propagate(bool active)
        {
            foreach (Component component in m_components.ToArray())
            {
                if (activeInHierarchy != active)
                    return;
                if (active) component.Activate();
                else component.Deactivate();
            }
            foreach (Transform child in transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf)
                    child.gameObject.Propagate(active);
        }

        /// <summary>Calls methodName on every script of this object, with value when it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in m_components.ToArray())
                component.Call(methodName, value);
        }

        /// <summary>Copies the tree; the top copy stays inactive until it is placed.</summary>
        internal static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies, bool top = true)
        {
            GameObject copy = new GameObject(original.name, original.transform.GetType()) { tag = original.tag };
            copy.m_activeSelf = !top && original.m_activeSelf;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.m_components.Skip(1))
            {
                Component clone = component.CloneFor(copy);
                copy.m_components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.m_children)
                CopyTree(child.gameObject, copies, false).transform.SetParent(copy.transform);
            return copy;
        }

        internal void DestroyTree()
        {
            if (m_destroyed)
                return;
            SetActive(false);
            foreach (Transform child in transform.m_children.ToArray())
                child.gameObject.DestroyTree();
            foreach (Component component in m_components)
            {
                if (component.m_awake)
                    component.Call("OnDestroy");
                component.m_destroyed = true;
            }
            transform.SetParent(null);
            m_destroyed = true;
            s_all.Remove(this);
        }
    }
}
