/*
 * Shows the saved high score with group separators, e.g. 12345 as "BEST SCORE 12,345", on each
 * enable.
 */
using UnityEngine;
using TMPro;

public class UITextGameOverBestScore : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI m_text;

    private void Awake()
    {
        m_text = GetComponent<TextMeshProUGUI>();
    }

    private void OnEnable()
	{
		m_text.text = "BEST SCORE " + GameManager.Instance.playerProfile.playerData.playerHighScore.ToString("N0");
	}
}
