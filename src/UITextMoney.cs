/*
 * Displays the diamond count and animates it toward the total in player data. m_diamonds is the
 * shown count, kept apart from the saved total. Shop actions and after-boss particle hits restart
 * a count-up with no delay, and a diamond gain starts one after 1 s while Invoke plays a sound at
 * the same moment. Outside the after-boss case, each particle hit adds one shown diamond and
 * pulses the icon while the shown count is below the saved total.
 */
using DG.Tweening;
using EazyEngine.Tools;
using EazyTools.SoundManager;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UITextMoney : MonoBehaviour
{
    [SerializeField]
    private float m_lerpDuration;
    [SerializeField]
    private float m_bossDelay;
    /// <summary>
    /// Shown count; it lags the saved total until particle hits or a count-up catch it up.
    /// </summary>
    [SerializeField]
    private int m_diamonds;
    [SerializeField]
    private TextMeshProUGUI m_text;

    public GameObject m_diamondImage;
    [SerializeField] private AudioClip m_coroutineMoneySound;
    bool m_canLerp;
    bool m_diamondHit;

    void OnEnable()
    {
        this.AddEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
        this.AddEventListenerGlobal<ShopActionNotifyEvent>(OnShopActionNotifyEvent);
        this.AddEventListenerGlobal<DiamondParticleEffectHitEvent>(OnDiamondParticleEffectHitEvent);
        this.AddEventListenerGlobal<DiamondGainNotifyEvent>(OnDiamondGainNotifyEvent);


        // The shown and saved counts start equal, so only later changes to the saved total get
        // animated.
        m_diamonds = GameManager.Instance.playerProfile.playerData.diamonds;

        m_text.text = GameManager.Instance.playerProfile.playerData.diamonds.ToString("N0");
    }

    void OnDisable()
    {
        this.RemoveEventListenerGlobal<StageCompleteNotifyEvent>(OnStageCompleteNotifyEvent);
        this.RemoveEventListenerGlobal<ShopActionNotifyEvent>(OnShopActionNotifyEvent);
        this.RemoveEventListenerGlobal<DiamondParticleEffectHitEvent>(OnDiamondParticleEffectHitEvent);
        this.RemoveEventListenerGlobal<DiamondGainNotifyEvent>(OnDiamondGainNotifyEvent);
    }
    public void PlayDelayedMoneySound()
    {
        SoundManager.PlaySound(m_coroutineMoneySound);
    }
    void OnDiamondGainNotifyEvent(DiamondGainNotifyEvent e)
    {
        StartCoroutine(LerpTowardsDiamonds(1f));
        // Invoke looks the method up by name, so PlayDelayedMoneySound must keep that name; its 1
        // s matches the coroutine's delay.
        Invoke("PlayDelayedMoneySound", 1f);
    }
    void OnShopActionNotifyEvent(ShopActionNotifyEvent e)
    {
        StopAllCoroutines();
        StartCoroutine(LerpTowardsDiamonds(0));
    }

    void OnStageCompleteNotifyEvent(StageCompleteNotifyEvent e)
    {
    }

    void OnDiamondParticleEffectHitEvent(DiamondParticleEffectHitEvent e)
    {
        Debug.LogError("HIT");
        // After a boss, a hit replaces any running count with a full count-up instead of adding
        // one per particle.
        if (StageSystemManager.Instance.isAfterBoss)
        {
            StopAllCoroutines();
            StartCoroutine(LerpTowardsDiamonds(0f));
            return;
        }
        // Example: shown 10, saved 12: two hits show 12, and a third changes nothing.
        if (m_diamonds < GameManager.Instance.playerProfile.playerData.diamonds)
        {
            // DOKill stops a running pulse so a new one starts fresh instead of stacking.
            m_diamondImage.transform.DOKill();
            m_diamondImage.transform.DOScale(Vector3.one * 1.25f, 0.1f).OnComplete(() =>
            {
                m_diamondImage.transform.DOScale(Vector3.one, 0.1f);
            });
            m_diamonds += 1;
            m_text.text = m_diamonds.ToString("N0");
        }
    }

    void LerpTowardsDiamondsInstant()
    {
    }

    IEnumerator LerpTowardsDiamonds(float _delay)
    {
        yield return Yielders.Get(_delay);


        float duration = m_lerpDuration;
        // Counts from the shown value, so diamonds already added by hits are not counted again.
        float startingDiamonds = m_diamonds;

        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            m_diamonds = (int)Mathf.Lerp(startingDiamonds, GameManager.Instance.playerProfile.playerData.diamonds, (t / duration));
            m_text.text = m_diamonds.ToString("N0");
            m_diamondImage.transform.DOKill();
            m_diamondImage.transform.DOScale(Vector3.one * 1.25f, 0.1f).OnComplete(() =>
            {
                m_diamondImage.transform.DOScale(Vector3.one, 0.1f);
            });
            yield return null;
        }

        // The final write sets the exact total, since the loop stops short of t equal to duration
        // and the cast truncates.
        m_diamonds = GameManager.Instance.playerProfile.playerData.diamonds;
        m_text.text = GameManager.Instance.playerProfile.playerData.diamonds.ToString("N0");
    }

}
