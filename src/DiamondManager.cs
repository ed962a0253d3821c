using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pays diamonds: a fixed amount for each stage, the boss's amount (by its rarity) for a boss
/// stage, and gains from rewards.
/// </summary>
public class DiamondManager : Singleton<DiamondManager>
{
    public Vector3 diamondTarget;
    public int gainedDiamonds;

    /// <summary>
    /// One amount for each RarityEnums value.
    /// </summary>
    public List<int> diamondsAfterBoss;

    [SerializeField] private int m_diamondsPerStage = 10;

    public void IncreaseDiamondOnEndStage()
    {
        gainedDiamonds = StageSystemManager.Instance.isBossStage
            ? diamondsAfterBoss[(int)BossPatternDatabase.Instance.currentBoss.rarity]
            : m_diamondsPerStage;
        GameManager.Instance.playerProfile.playerData.diamonds += gainedDiamonds;
    }

    public void GainDiamond(int amount)
    {
        GameManager.Instance.playerProfile.playerData.diamonds += amount;
        this.RaiseEventGlobal(new PlayerProfileDataEvent(PlayerProfileDataEnums.Save));
        this.RaiseEventGlobal(new DiamondGainNotifyEvent());
    }
}
