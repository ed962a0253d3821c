using UnityEngine;
using TMPro;
using UnityEngine.SocialPlatforms;
#if UNITY_ANDROID
#endif


public class UITestTextGPGSSignIn : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI m_text;

    private void Awake()
    {
        if (!m_text)
        {
            m_text = GetComponent<TextMeshProUGUI>();
        }
    }

    private void Update()
    {
        if (Social.localUser.authenticated)
        {
            m_text.text = "LOGGED IN";
        }
        else
        {
            m_text.text = "NOT LOGGED IN";
        }

    }
}
