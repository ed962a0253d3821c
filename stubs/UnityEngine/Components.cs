// Stand-in for the Unity engine: Camera, Animator, the colliders (components only: there is no
// physics, the host delivers OnTriggerEnter/OnTriggerExit/OnTriggerEnter2D with SendMessage) and
// the assets AudioClip and Sprite (a name each: missing art is a blank placeholder).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera.</summary>
        public static Camera main => GameObject.s_all.SelectMany(go => go.m_components.OfType<Camera>()).FirstOrDefault(camera => camera.isActiveAndEnabled);

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => m_bools[name] = value;
        public bool GetBool(string name) => m_bools.TryGetValue(name, out bool value) && value;

        internal override void ResetCopy() => m_bools = new Dictionary<string, bool>(m_bools);
    }

    public class Collider : Component { }

    public class Collider2D : Component { }

    public class AudioClip : Object { }

    public class Sprite : Object { }
}
