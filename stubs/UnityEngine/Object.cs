// Stand-in for the Unity engine (no rendering, audio or physics): UnityEngine.Object, the base of
// everything the engine keeps, with Instantiate and Destroy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;

        public virtual string name { get; set; }

        /// <summary>As in Unity, a destroyed object tests false as well as a null one.</summary>
        public static implicit operator bool(Object obj) => obj != null && !obj.m_destroyed;

        public override string ToString() => name;

        /// <summary>Copies a GameObject with its children and its components' fields; references
        /// inside the copied tree point to the copies.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = GameObject.CopyTree(original, copies);
            copy.name = original.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>())
                component.Remap(copies);
            copy.transform.SetParent(parent);
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                gameObject.DestroyTree();
        }
    }
}
