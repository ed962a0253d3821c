/*
 * Shows the current stage from StageSystemManager on each enable.
 */
using UnityEngine;
using TMPro;

public class UITextGameOverLevel : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI m_text;

    private void OnEnable()
    {
        m_text.text = "LEVEL " + StageSystemManager.Instance.currentStage;
    }

}
