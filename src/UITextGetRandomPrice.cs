/*
 * Shows the price for the rarity, common or rare, selected on the parent randomize button. Each
 * frame Update copies that rarity and writes the cached price, unless a count-up is running. A Buy
 * shop event restarts a coroutine that counts the bought rarity's cached price toward the new
 * price in player data, and m_lerping keeps Update from overwriting it meanwhile. A Cannot event
 * slides and fades a "not enough" label. Both cached prices are reloaded from player data on every
 * OnEnable.
 */
using DG.Tweening;
using EazyTools.SoundManager;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UITextGetRandomPrice : MonoBehaviour
{
    #region Fields

    [SerializeField]
    private UIButtonShopRandomize m_parentButton;
    [SerializeField]
    private float m_lerpDuration;
    [SerializeField]
    private int m_commonPrice, m_rarePrice;
    [SerializeField]
    private TextMeshProUGUI m_text;
    [SerializeField]
    private SlipperRarity m_currentRarity;
    [SerializeField]
    private GameObject m_notEnoughTextUIGO;
    /// <summary>
    /// Captured in Awake so each Cannot animation restarts from the same spot rather than from
    /// wherever the last one stopped.
    /// </summary>
    private Vector3 m_initialNotEnoughTextUIGOTransform;
    /// <summary>
    /// True while LerpTowardsPrice owns the text; Update skips its write while it is set.
    /// </summary>
    [SerializeField]
    private bool m_lerping; 

    #endregion

    #region Methods    

    void Awake()
    {
        if (!m_text)
            m_text = GetComponent<TextMeshProUGUI>();

        if (!m_parentButton)
            m_parentButton = GetComponentInParent<UIButtonShopRandomize>();

        // m_notEnoughTextUIGO must be assigned in the inspector, because Awake reads its transform
        // directly.
        m_initialNotEnoughTextUIGOTransform = m_notEnoughTextUIGO.transform.localPosition;
    }

    void OnEnable()
    {
        this.AddEventListenerGlobal<ShopActionNotifyEvent>(OnShopActionNotifyEvent);

        m_commonPrice = GameManager.Instance.playerProfile.playerData.commonSlipperPrice;
        m_rarePrice = GameManager.Instance.playerProfile.playerData.rareSlipperPrice;
    }

    void OnDisable()
    {
        this.RemoveEventListenerGlobal<ShopActionNotifyEvent>(OnShopActionNotifyEvent);
        // Disabling stops a running count, so the flag is cleared here for Update to write again.
        m_lerping = false;
    }

    void OnShopActionNotifyEvent(ShopActionNotifyEvent e)
    {
        if (e.shopAction == ShopActionEnums.Buy)
        {
            // Stops an earlier count so two coroutines never write the same price, and clears the
            // flag because a stopped coroutine never reaches its own reset.
            StopAllCoroutines();

            m_lerping = false;

            StartCoroutine(LerpTowardsPrice(0, e.slipper.slipperRarity, e.slipper));
        }
        else if (e.shopAction == ShopActionEnums.Cannot)
        {
            m_notEnoughTextUIGO.transform.localPosition = m_initialNotEnoughTextUIGOTransform;
            m_notEnoughTextUIGO.transform.DOLocalMoveY(68.7f, 1f);
            // Fades in over half a second and out over the next half, so the fade ends together
            // with the one-second move.
            m_notEnoughTextUIGO.GetComponent<TextMeshProUGUI>().DOFade(1, .5f).OnComplete(() =>
            {
                m_notEnoughTextUIGO.GetComponent<TextMeshProUGUI>().DOFade(0, .5f);
            });
            
        }
    }

    void Update()
    {
        // Read every frame, so the shown price follows the button's current rarity.
        m_currentRarity = m_parentButton.currentRarity;

        if (!m_lerping)
        {
            if (m_currentRarity == SlipperRarity.Common)
                m_text.text = m_commonPrice + "<sprite=0>";
            else
                m_text.text = m_rarePrice + "<sprite=0>";
        }
    }

    IEnumerator LerpTowardsPrice(float _delay, SlipperRarity _rarity, Slipper _slipper)
    {
        // The Buy handler passes zero; the flag is set only after this wait, so Update keeps
        // writing until then.
        yield return Yielders.Get(_delay);

        m_lerping = true;

        float duration = m_lerpDuration;
        // Starts from the old cached price of the bought rarity, not from the value on screen.
        float startingPrice = _rarity == SlipperRarity.Common ? m_commonPrice : m_rarePrice;

        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            if (_rarity == SlipperRarity.Common)
            {
                // Example: start 100, target 150, duration 1 s, t 0.5 gives 125; the int cast
                // truncates any fraction.
                m_commonPrice = (int)Mathf.Lerp(startingPrice, GameManager.Instance.playerProfile.playerData.commonSlipperPrice, (t / duration));
                // Only a value above the target ends the loop early, clamped to the target.
                if (m_commonPrice > GameManager.Instance.playerProfile.playerData.commonSlipperPrice)
                {
                    m_commonPrice = GameManager.Instance.playerProfile.playerData.commonSlipperPrice;
                    break;
                }
                m_text.text = m_commonPrice.ToString("N0") + "<sprite=0>";
                // One step per frame; t grows by that frame's delta time.
                yield return null;
            }
            else
            {
                m_rarePrice = (int)Mathf.Lerp(startingPrice, GameManager.Instance.playerProfile.playerData.rareSlipperPrice, (t / duration));
                if (m_rarePrice > GameManager.Instance.playerProfile.playerData.rareSlipperPrice)
                {
                    m_rarePrice = GameManager.Instance.playerProfile.playerData.rareSlipperPrice;
                    break;
                }
                m_text.text = m_rarePrice.ToString("N0") + "<sprite=0>";
                yield return null;
            }
        }

        // Sets the exact target, because the last loop frame stops short of t equal to duration
        // and the cast truncates.
        if (_rarity == SlipperRarity.Common)
        {
            m_commonPrice = GameManager.Instance.playerProfile.playerData.commonSlipperPrice;
        }
        else
        {
            m_rarePrice = GameManager.Instance.playerProfile.playerData.rareSlipperPrice;
        }

        // Clearing the flag hands the text back to Update, which shows the new cached price.
        m_lerping = false;

    } 

    #endregion

}
