/*
 * Shows "LEVEL " plus the player's highest stage on each enable; Awake overwrites the inspector
 * reference.
 */
using UnityEngine;
using TMPro;

public class UILevelTextMainMenu : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI m_text;

    private void Awake()
    {
        m_text = GetComponent<TextMeshProUGUI>();
    }

    private void OnEnable()
    {
        m_text.text = "LEVEL " + GameManager.Instance.playerProfile.playerData.playerHighStage;
    }

}
