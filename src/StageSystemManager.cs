using UnityEngine;

/// <summary>
/// The current stage; every bossInterval-th stage is a boss stage.
/// </summary>
public class StageSystemManager : Singleton<StageSystemManager>
{
    public int currentStage;
    public int bossInterval = 5;

    public bool isBossStage => currentStage % bossInterval == 0;

    /// <summary>
    /// True on the first stage after a boss: with bossInterval 5, stages 6, 11, 16.
    /// </summary>
    public bool isAfterBoss => currentStage > bossInterval && currentStage % bossInterval == 1;

    public void Initialize(int stage)
    {
        currentStage = stage;
    }

    public void UpdateStage()
    {
        currentStage += 1;

        PlayerData playerData = GameManager.Instance.playerProfile.playerData;
        if (currentStage > playerData.playerHighStage)
            playerData.playerHighStage = currentStage;
    }
}
