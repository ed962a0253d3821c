// Stand-in for EasyTween, the UI tween asset: it opens and closes its target without animating it.
// Opening activates the target at once; closing deactivates it once the animation's time is over.
using System.Collections;
using UnityEngine;

public class EasyTween : MonoBehaviour
{
    public RectTransform rectTransform;

    [SerializeField] private float m_duration = 0.5f;

    private bool m_closing;

    public void OpenCloseObjectAnimation()
    {
        StopAllCoroutines();
        if (rectTransform.gameObject.activeSelf && !m_closing)
        {
            StartCoroutine(CloseRoutine());
        }
        else
        {
            m_closing = false;
            rectTransform.gameObject.SetActive(true);
        }
    }

    public float GetAnimationDuration() => m_duration;

    private IEnumerator CloseRoutine()
    {
        m_closing = true;
        yield return new WaitForSeconds(m_duration);
        m_closing = false;
        rectTransform.gameObject.SetActive(false);
    }
}
