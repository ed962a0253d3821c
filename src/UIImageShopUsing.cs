/*
 * Shows the sprite of the player's chosen slipper and refreshes it, with a short punch, when a Use
 * shop action is broadcast. The listener exists only between OnEnable and OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIImageShopUsing : MonoBehaviour
{
    [SerializeField]
    private Image m_image;

    private void OnEnable()
    {
        if (!m_image)
        {
            m_image = GetComponent<Image>();
        }
        m_image.sprite = SlipperDatabase.Instance.FindById(GameManager.Instance.playerProfile.playerData.chosenSlipperID).slipperGameSprite;

        this.AddEventListenerGlobal<ShopActionNotifyEvent>(OnShopActionNotifyEvent);
    }

    private void OnDisable()
    {
        this.RemoveEventListenerGlobal<ShopActionNotifyEvent>(OnShopActionNotifyEvent);
    }

    private void OnShopActionNotifyEvent(ShopActionNotifyEvent e)
    {
        if (e.shopAction == ShopActionEnums.Use)
        {
            m_image.sprite = SlipperDatabase.Instance.FindById(GameManager.Instance.playerProfile.playerData.chosenSlipperID).slipperGameSprite;

            // Punches scale by 0.2 per axis for 0.15s with vibrato 5, then tweens back to unit
            // scale over 0.1s.
            transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.15f, 5).OnComplete(() => {
                transform.DOScale(Vector3.one, 0.1f);
            });
        }
    }
}
