/*
 * Buys a random slipper of the rarity chosen by the scroll-snap page: any page after the first
 * selects Rare, the first selects Common. Candidates are database slippers whose id ShopManager
 * lists as available and whose rarity matches.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI.Extensions;

public class UIButtonShopRandomize : MonoBehaviour
{
    [SerializeField]
    private HorizontalScrollSnap m_horizontalScrollSnap;
    [SerializeField]
    private SlipperRarity m_currentRarity;
    [SerializeField]
    private float m_commonRange;


    public SlipperRarity currentRarity { get { return m_currentRarity; } }

    /// <summary>
    /// Rebuilt on every read, so RandomBuy runs the query up to three times.
    /// </summary>
    private List<int> m_activeSlipperIDs
    {
        get
        {
            List<Slipper> allActiveSlippers = SlipperDatabase.Instance.slippers.Where(slipper => ShopManager.Instance.availableSlippersID.Contains(slipper.id)).ToList();
            List<Slipper> allActiveSlippersWithChosenRarity = allActiveSlippers.Where(slipper => slipper.slipperRarity == m_currentRarity).ToList();
            return allActiveSlippersWithChosenRarity.Select(slipper => slipper.id).ToList();
        }
    }

    public void RandomBuy()
    {
        if (m_activeSlipperIDs.Count > 0)
        {
            // Random.Range with ints excludes the max, so for 3 ids the index is 0, 1 or 2.
            ShopManager.Instance.Buy(m_activeSlipperIDs[UnityEngine.Random.Range(0, m_activeSlipperIDs.Count)]);
        }
    }

    public void ChangeRarity()
    {
        if (m_horizontalScrollSnap.CurrentPage > 0)
        {
            m_currentRarity = SlipperRarity.Rare;
        }
        else
        {
            m_currentRarity = SlipperRarity.Common;
        }
    }
}
