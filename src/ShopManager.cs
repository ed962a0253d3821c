/*
 * Builds the ids of slippers not yet owned from SlipperDatabase and the loaded profile, then sells
 * them from the player's diamonds. Initialize reads slippersOwned, so it must run after the
 * profile has loaded. Buy keeps the owned list, the shop list and the saved prices in step, and
 * raises Save before announcing the sale.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Sells the slippers the player does not own; each purchase doubles the price of its rarity.
/// </summary>
public class ShopManager : Singleton<ShopManager>
{
    public List<int> availableSlippersID = new List<int>();

    public void Initialize()
    {
        List<int> owned = GameManager.Instance.playerProfile.playerData.slippersOwned;
        availableSlippersID = SlipperDatabase.Instance.slippers.Where(slipper => !owned.Contains(slipper.id)).Select(slipper => slipper.id).ToList();
    }

    public void Buy(int id)
    {
        PlayerData playerData = GameManager.Instance.playerProfile.playerData;
        Slipper slipper = SlipperDatabase.Instance.FindById(id);
        bool common = slipper.slipperRarity == SlipperRarity.Common;
        // With the default prices, a first common slipper costs 100 and the next 200, and a first
        // rare one costs 500 and the next 1000.
        int price = common ? playerData.commonSlipperPrice : playerData.rareSlipperPrice;

        if (playerData.diamonds < price)
        {
            this.RaiseEventGlobal(new ShopActionNotifyEvent(ShopActionEnums.Cannot, slipper));
            return;
        }

        playerData.diamonds -= price;
        playerData.slippersOwned.Add(id);
        availableSlippersID.Remove(id);
        if (common)
            playerData.commonSlipperPrice *= 2;
        else
            playerData.rareSlipperPrice *= 2;
        playerData.chosenSlipperID = id;

        this.RaiseEventGlobal(new PlayerProfileDataEvent(PlayerProfileDataEnums.Save));
        this.RaiseEventGlobal(new ShopActionNotifyEvent(ShopActionEnums.Buy, slipper));
        this.RaiseEventGlobal(new ShopActionNotifyEvent(ShopActionEnums.Use, slipper));
    }
}
