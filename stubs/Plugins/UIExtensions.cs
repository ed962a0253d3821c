// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): a HorizontalScrollSnap that pages
// over its children, and the VR input module that keeps the hovered object and clicks it.
namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public int CurrentPage { get; private set; }

        public void NextScreen()
        {
            if (CurrentPage < transform.childCount - 1)
                CurrentPage++;
        }

        public void PreviousScreen()
        {
            if (CurrentPage > 0)
                CurrentPage--;
        }
    }

    public static class VRInputModule
    {
        public static Vector3 cursorPosition;
        public static GameObject hovered { get; private set; }

        public static void PointerEnter(GameObject obj) => hovered = obj;

        public static void PointerExit(GameObject obj)
        {
            if (hovered == obj)
                hovered = null;
        }

        /// <summary>Clicks the object's Button when it is interactable.</summary>
        public static void PointerSubmit(GameObject obj)
        {
            Button button = obj.GetComponent<Button>();
            if (button && button.interactable && button.isActiveAndEnabled)
                button.onClick.Invoke();
        }
    }
}
