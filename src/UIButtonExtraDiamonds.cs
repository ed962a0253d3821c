/*
 * Two reward paths exist. The like path runs only while the player's liked flag is false;
 * GainDiamonds sets that flag, so InstantiateDiamonds must be called before it or no effect
 * spawns. The ad path, InstantiateDiamondsWatchAd then GainDiamondsWatchAd, is called by
 * UIButtonWatchAd after a finished ad and has no such guard, so it can pay out again. When
 * m_watchAdAfterBoss is set, the amount is read from diamondsAfterBoss, indexed by the current
 * boss's rarity cast to int, instead of m_diamondAmount.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// Spawns pooled diamond effects that fly to a target UI element and credits diamonds, either a
/// fixed amount or the reward for the current boss.
/// </summary>
public class UIButtonExtraDiamonds : MonoBehaviour
{
    /// <summary>
    /// Pool slot passed to BackgroundPooler.GetPooledObject to fetch the diamond effect.
    /// </summary>
    [SerializeField]
    private int m_diamondFXGOUIIndex;
    [SerializeField]
    private GameObject m_diamondTargetUI;
    [SerializeField]
    private int m_diamondAmount;
    /// <summary>
    /// Chooses the boss reward by rarity over the fixed m_diamondAmount, both for the label and for
    /// the ad reward.
    /// </summary>
    [SerializeField]
    private bool m_watchAdAfterBoss;
    [SerializeField]
    private TextMeshProUGUI m_diamondsTextUI;
    [SerializeField]
    private AudioClip m_delayedMoneyAudioClip;

    private void OnEnable()
    {
        if (m_watchAdAfterBoss)
        {
            // "n0" adds group separators and no decimals, so 1500 shows as "+1,500" (the separator
            // depends on culture) followed by the sprite tag.
            m_diamondsTextUI.text = "+" + DiamondManager.Instance.diamondsAfterBoss[(int)BossPatternDatabase.Instance.currentBoss.rarity].ToString("n0") + "<sprite=0>";
        }
    }

    public void InstantiateDiamonds()
    {
        if (!GameManager.Instance.playerProfile.playerData.playerAlreadyLiked)
        {
            // The effect starts at the button and flies toward the target's position at spawn
            // time.
            Vector3 pos = this.gameObject.transform.position;
            GameObject go = BackgroundPooler.SharedInstance.GetPooledObject(m_diamondFXGOUIIndex);
            go.transform.position = pos;
            go.GetComponent<particleAttractorMove>().target = m_diamondTargetUI.transform.position;
            // One particle per diamond awarded.
            go.GetComponent<particleAttractorMove>().m_PSMM.maxParticles = m_diamondAmount;
            // Activated last so the target and particle cap are already set when the effect
            // starts.
            go.SetActive(true);
        }
    }

    public void InstantiateDiamondsWatchAd()
    {
        Vector3 pos = this.gameObject.transform.position;
        GameObject go = BackgroundPooler.SharedInstance.GetPooledObject(m_diamondFXGOUIIndex);
        go.transform.position = pos;
        go.GetComponent<particleAttractorMove>().target = m_diamondTargetUI.transform.position;
        if (!m_watchAdAfterBoss)
        {
            go.GetComponent<particleAttractorMove>().m_PSMM.maxParticles = m_diamondAmount;
        }
        else
        {
            go.GetComponent<particleAttractorMove>().m_PSMM.maxParticles = DiamondManager.Instance.diamondsAfterBoss[(int)BossPatternDatabase.Instance.currentBoss.rarity];
        }

        go.SetActive(true);
    }

    public void GainDiamondsWatchAd()
    {
        if (!m_watchAdAfterBoss)
        {
            DiamondManager.Instance.GainDiamond(m_diamondAmount);
        }
        else
        {
            DiamondManager.Instance.GainDiamond(DiamondManager.Instance.diamondsAfterBoss[(int)BossPatternDatabase.Instance.currentBoss.rarity]);
        }
    }

    public void GainDiamonds()
    {
        if (!GameManager.Instance.playerProfile.playerData.playerAlreadyLiked)
        {
            // The flag is set in the same step as the credit, so later calls to both like methods
            // do nothing.
            GameManager.Instance.playerProfile.playerData.playerAlreadyLiked = true;
            DiamondManager.Instance.GainDiamond(m_diamondAmount);
        }
    }
}
