/*
 * Shows the saved high score with group separators on every enable; Awake always replaces m_text
 * with this object's own TextMeshProUGUI.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UITextMainMenuHighScore : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private TextMeshProUGUI m_text;

    #endregion

    #region Methods

    void Awake()
    {
        m_text = GetComponent<TextMeshProUGUI>();
    }

    void OnEnable()
    {
        m_text.text = "SCORE " + GameManager.Instance.playerProfile.playerData.playerHighScore.ToString("N0");
    } 

    #endregion
}
