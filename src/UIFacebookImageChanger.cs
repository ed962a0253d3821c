/*
 * Swaps the image between liked and unliked sprites; OnEnable follows the saved flag, while
 * OnClickLike changes only the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFacebookImageChanger : MonoBehaviour
{
	public Sprite m_unliked;
    public Sprite m_liked;

    public void OnClickLike()
    {
        GetComponent<Image>().sprite = m_liked;
    }

    private void OnEnable()
    {
        if (!GameManager.Instance.playerProfile.playerData.playerAlreadyLiked)
        {
            GetComponent<Image>().sprite = m_unliked;
        }
        else
        {
            GetComponent<Image>().sprite = m_liked;
        }
    }
}
