using UnityEngine;

/// <summary>
/// The slippers the player may still throw on this stage.
/// </summary>
public class SlipperTriesManager : Singleton<SlipperTriesManager>
{
    public int currentTries;

    [SerializeField] private int m_triesPerStage = 3;

    public void UpdateTries()
    {
        currentTries = m_triesPerStage;
    }

    public void DecreaseTries()
    {
        currentTries -= 1;
    }
}
