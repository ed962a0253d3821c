/*
 * Checks the rewarded-ad buttons: online, the game-over ad pays 25 diamonds with a diamond effect
 * from the background pool; offline, the buttons cannot be pressed and pay nothing. LoseTheGame
 * waits out the splash, starts play and spends all three tries.
 */
using Xunit;

public class RewardTests
{
    private static void LoseTheGame(Session game) =>
        game.Do("wait 3", "tap PlayButton", "wait 1", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 1");

    [Fact]
    public void AWatchedAdPaysItsAmountWithAUIEffect()
    {
        using Session game = new Session();
        LoseTheGame(game);
        Assert.Equal("WatchAdButton: button", game.Shown("WatchAdButton"));

        string output = game.Do("tap WatchAdButton");
        Assert.Contains("ad: rewardedVideo shown", output);
        Assert.Equal(25, game.Saved.diamonds);
        Assert.Contains("UIDiamondFX(Clone)", Session.ActiveChildren(BackgroundPooler.SharedInstance));
        // The effect is drawn from BackgroundPooler only; ObjectPooler has no active child.
        Assert.Empty(Session.ActiveChildren(ObjectPooler.SharedInstance));
        Assert.Contains("MoneyText: \"25\"", game.Do("wait 1.6", "show"));
    }

    [Fact]
    public void OfflineTheWatchAdButtonsAreDisabled()
    {
        using Session game = new Session(online: false);
        LoseTheGame(game);
        Assert.Equal("WatchAdButton: button (not interactable)", game.Shown("WatchAdButton"));
        Assert.Contains("WatchAdButton is not interactable", game.Do("tap WatchAdButton"));
        Assert.Equal(0, Session.Data.diamonds);

        // Five completions reach past the fifth stage, the boss, yet offline the boss ad button
        // never shows up.
        game.Do("tap PlayAgainButton", "wait 1", "event StageCompleteRequestEvent", "event StageCompleteRequestEvent", "event StageCompleteRequestEvent",
            "event StageCompleteRequestEvent", "event StageCompleteRequestEvent", "wait 5");
        Assert.Equal("", game.Shown("BossWatchAdButton"));
    }
}
