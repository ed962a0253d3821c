/*
 * Raises a diamond gain effect, sized by the current boss's rarity, from the world origin toward
 * the diamond target.
 */
using UnityEngine;

public class UIWOButtonExtraDiamonds : MonoBehaviour
{
    public void InstantiateWODiamonds()
    {
        this.RaiseEventGlobal(new DiamondGainEffectEvent(DiamondManager.Instance.diamondsAfterBoss[(int)BossPatternDatabase.Instance.currentBoss.rarity], Vector3.zero, DiamondManager.Instance.diamondTarget));
    }

}
