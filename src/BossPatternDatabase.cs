using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Boss
{
    public int id;
    public string name;
    public RarityEnums rarity;
}

/// <summary>
/// The bosses, met in turn: the first boss stage brings the first boss.
/// </summary>
public class BossPatternDatabase : Singleton<BossPatternDatabase>
{
    [SerializeField] private List<Boss> m_bosses;

    public Boss currentBoss;

    protected override void Awake()
    {
        base.Awake();
        currentBoss = m_bosses[0];
    }

    public void UpdateBoss()
    {
        StageSystemManager stages = StageSystemManager.Instance;
        currentBoss = m_bosses[(stages.currentStage / stages.bossInterval - 1) % m_bosses.Count];
    }
}
