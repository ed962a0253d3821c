// Stand-in for Unity UI (UnityEngine.UI) and UnityEngine.Events: graphics keep their colour,
// sprite, fill and text; a Button keeps its listeners and runs them when clicked. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent { }

        internal override void ResetCopy()
        {
            base.ResetCopy();
            onClick = new ButtonClickedEvent();
        }
    }

    public class Slider : MonoBehaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> m_listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in m_listeners.ToArray())
                call();
        }
    }
}

namespace TMPro
{
    /// <summary>Stand-in for TextMesh Pro's UI text: the text and its colour.</summary>
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text { get; set; } = "";
    }
}
