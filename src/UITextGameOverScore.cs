/*
 * Shows the current score with group separators each time the object is enabled.
 */
using DG.Tweening;
using UnityEngine;
using TMPro;

public class UITextGameOverScore : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI m_text;

    private void OnEnable()
    {
        m_text.text = ScoreManager.Instance.score.ToString("N0");
    }

}
