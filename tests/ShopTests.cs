/*
 * Covers the slipper shop: the first page costs 100 and the next page 500; buying pays, doubles
 * that page's price, and owns and equips a random slipper of that rarity. Too few diamonds raises
 * a fading NOT ENOUGH text, and a page with none left to sell does nothing. Each profile sets the
 * diamonds and owned slippers up front.
 */
using Xunit;

public class ShopTests
{
    [Fact]
    public void BuyingPaysDoublesThePriceAndUsesTheNewSlipper()
    {
        using Session game = new Session(profile: "{\"diamonds\":1200}");
        game.Do("wait 3");
        Assert.StartsWith("PriceText: \"100<sprite=0>\"", game.Shown("PriceText"));
        game.Do("tap ShopNextPage");
        Assert.StartsWith("PriceText: \"500<sprite=0>\"", game.Shown("PriceText"));

        // 1200 - 500 leaves 700, the next page's price doubles to 1000 while the first page's
        // stays 100, and the chosen slipper, 4 or 5, is owned, equipped and no longer on sale.
        game.Do("tap ShopBuyButton");
        PlayerData saved = game.Saved;
        Assert.Equal(700, saved.diamonds);
        Assert.Equal(1000, saved.rareSlipperPrice);
        Assert.Equal(100, saved.commonSlipperPrice);
        Assert.Contains(saved.chosenSlipperID, new[] { 4, 5 });
        Assert.Equal(new[] { 0, saved.chosenSlipperID }, saved.slippersOwned);
        Assert.DoesNotContain(saved.chosenSlipperID, ShopManager.Instance.availableSlippersID);
        Assert.StartsWith("ShopImage: image Slipper" + saved.chosenSlipperID, game.Shown("ShopImage"));
        // At 0.2 s money and price are still counting between their old and new values; by 0.7 s
        // they read 700 and 1000.
        game.Do("wait 0.2");
        Assert.Matches("MoneyText: \"(9|8)[0-9]{2}\"", game.Shown("MoneyText"));
        Assert.Matches("PriceText: \"[5-9][0-9]{2}<sprite=0>\"", game.Shown("PriceText"));
        game.Do("wait 0.5");
        Assert.StartsWith("MoneyText: \"700\"", game.Shown("MoneyText"));
        Assert.StartsWith("PriceText: \"1000<sprite=0>\"", game.Shown("PriceText"));

        // A first-page buy doubles 100 to 200; turning the shop off and on mid-count makes the
        // price show 200 after only 0.1 s.
        game.Do("tap ShopPrevPage", "tap ShopBuyButton", "wait 0.2");
        Session.Find("Shop").gameObject.SetActive(false);
        Session.Find("Shop").gameObject.SetActive(true);
        game.Do("wait 0.1");
        Assert.StartsWith("PriceText: \"200<sprite=0>\"", game.Shown("PriceText"));
    }

    [Fact]
    public void WithoutEnoughDiamondsTheNotEnoughTextRisesAndNothingIsPaid()
    {
        using Session game = new Session(profile: "{\"diamonds\":499}");
        game.Do("wait 3", "tap ShopNextPage", "tap ShopBuyButton", "wait 0.4");
        // At 0.4 s the text is partly visible and raised above y 0; a second later it is fully
        // transparent at y 68.7, and diamonds, owned slippers and price are unchanged.
        Assert.Matches(@"NotEnoughText: ""NOT ENOUGH DIAMONDS"" RGBA\(1, 1, 1, 0\.[1-9]\d*\); at \(0, [1-9]", game.Shown("NotEnoughText"));
        game.Do("wait 1");
        Assert.Equal("NotEnoughText: \"NOT ENOUGH DIAMONDS\" RGBA(1, 1, 1, 0); at (0, 68.7, 0)", game.Shown("NotEnoughText"));
        Assert.Equal(499, Session.Data.diamonds);
        Assert.Equal(new[] { 0 }, Session.Data.slippersOwned);
        Assert.StartsWith("PriceText: \"500<sprite=0>\"", game.Shown("PriceText"));
    }

    [Fact]
    public void WithNoSlipperOfThatRarityLeftNothingHappens()
    {
        using Session game = new Session(profile: "{\"diamonds\":5000,\"slippersOwned\":[0,4,5]}");
        // With slippers 4 and 5 owned, the next-page buy keeps all 5000 diamonds and the text
        // stays clear and unmoved; a first-page buy pays 100 and equips 1, 2 or 3.
        game.Do("wait 3", "tap ShopNextPage", "tap ShopBuyButton", "wait 0.4");
        Assert.Equal(5000, Session.Data.diamonds);
        Assert.Equal("NotEnoughText: \"NOT ENOUGH DIAMONDS\" RGBA(1, 1, 1, 0)", game.Shown("NotEnoughText"));

        game.Do("tap ShopPrevPage", "tap ShopBuyButton");
        Assert.Equal(4900, Session.Data.diamonds);
        Assert.Contains(Session.Data.chosenSlipperID, new[] { 1, 2, 3 });
    }
}
