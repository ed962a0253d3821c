/*
 * Every frame, rewrites the attached text with the saved high score, so it picks up changes
 * without any event.
 */
using TMPro;
using UnityEngine;

public class UIBestScoreSC : MonoBehaviour
{
	private TextMeshProUGUI m_thisTMPROUGUI;

	private void Awake() => m_thisTMPROUGUI = GetComponent<TextMeshProUGUI>();

	// Update is called once per frame
	void Update()
	{
		m_thisTMPROUGUI.text = $"BEST: <color=#f1c40f>" +
		                       GameManager.Instance.playerProfile.playerData.playerHighScore.ToString();
	}
}
