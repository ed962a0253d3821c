// Stand-in for the Unity engine: the host's hooks, the only members here that are not Unity's.
// The program that plays the engine's part runs frames, sets the input of the next frame and
// unloads the scene through them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Set by Application.Quit: the host ends its loop.</summary>
        public static bool quitRequested { get; internal set; }

        public static void SetKeyDown(KeyCode key) => Input.s_keysDown.Add(key);
        public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;
        public static void SetMouseButtonDown(int button) => Input.s_buttonsDown.Add(button);

        /// <summary>Runs one frame: Start where due, FixedUpdate, Update, coroutines, Invokes,
        /// LateUpdate.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            List<Component> live = GameObject.s_all.ToArray().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.m_components.ToArray()).ToList();
            foreach (Component component in live)
            {
                if (component.m_started || !component.isRunning)
                    continue;
                component.m_started = true;
                component.Call("Start");
            }
            Each(live, "FixedUpdate");
            Each(live, "Update");
            foreach (MonoBehaviour behaviour in live.OfType<MonoBehaviour>())
                if (behaviour.gameObject.activeInHierarchy)
                    behaviour.RunRoutines();
            foreach (MonoBehaviour behaviour in GameObject.s_all.ToArray().SelectMany(go => go.m_components.OfType<MonoBehaviour>().ToArray()))
                behaviour.RunInvokes();
            Each(live, "LateUpdate");
            Input.s_keysDown.Clear();
            Input.s_buttonsDown.Clear();
        }

        private static void Each(List<Component> live, string method)
        {
            foreach (Component component in live)
                if (component.m_started && component.isRunning)
                    component.Call(method);
        }

        /// <summary>Destroys every object, each getting OnDisable, as loading another scene does.</summary>
        public static void UnloadAll()
        {
            foreach (GameObject gameObject in GameObject.s_all.Where(go => go.transform.parent == null).ToArray())
                gameObject.DestroyTree();
            quitRequested = false;
        }
    }
}
