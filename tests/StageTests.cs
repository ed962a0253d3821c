/*
 * Follows stages as completions arrive: each ordinary completion pays 10 diamonds, raises stage
 * and difficulty, refills tries, swaps patterns and counts the money up. The fifth stage is a boss
 * whose defeat pays boss diamonds and possibly a recipe, then opens an after-boss window where an
 * ad pays the boss diamonds again before claiming. The last test drives the indicator animation
 * events and the Systems StageComplete command.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class StageTests
{
    private const string Complete = "event StageCompleteRequestEvent";

    [Fact]
    public void CompletingAStagePaysDiamondsRenewsTheStageAndCountsTheMoneyUp()
    {
        using Session game = new Session();
        game.Play();
        // One try is spent first, so the check of 3 tries shows the refill.
        game.Do("event SlipperTriedNotifyEvent", "wait 0.2");
        string output = game.Do(Complete);

        // The 10 diamonds are in the live profile at once while MoneyText still reads 0.
        Assert.Equal(10, Session.Data.diamonds);
        Assert.Equal(2, StageSystemManager.Instance.currentStage);
        Assert.Equal(2, Session.Data.playerHighStage);
        Assert.Equal(1, DifficultyManager.Instance.currentDifficulty);
        Assert.Equal(3, SlipperTriesManager.Instance.currentTries);
        Assert.Contains("sound: StageEnd 1", output);
        Assert.Contains("patterns: CanPattern2, SpinnerPattern2", game.Do("show"));
        Assert.Equal("MoneyText: \"0\" RGBA(1, 1, 1, 1)", game.Shown("MoneyText"));

        output = game.Do("wait 1.2");
        // The 1.2 s count-up prints 10 HIT lines, matching the 10 diamonds paid.
        Assert.Equal(10, Regex.Matches(output, "error: HIT").Count);
        string shown = game.Do("show");
        Assert.Contains("MoneyText: \"10\"", shown);
        Assert.Contains("LevelText: \"LEVEL 2\" RGBA(1, 1, 1, 1)", shown);
        Assert.Contains("Indicator2: image Indicator fill 1 ", shown);
        Assert.Contains("Indicator3: image Indicator fill 0 ", shown);
    }

    [Fact]
    public void TheFifthStageIsABossAndBeatingItPaysARecipeAndItsDiamonds()
    {
        using Session game = new Session();
        game.Play();
        // Four completions reach stage 5, the boss; the level text turns red with the boss name
        // only after another 1.5 s.
        game.Do(Complete, Complete, Complete, Complete, "wait 2");
        Assert.True(StageSystemManager.Instance.isBossStage);
        Assert.Equal("Boss Crab", BossPatternDatabase.Instance.currentBoss.name);
        Assert.EndsWith("IsBoss True", game.Shown("StageIndicators"));
        Assert.DoesNotContain("Boss", game.Shown("LevelText"));
        game.Do("wait 1.5");
        Assert.StartsWith("LevelText: \"Boss: Crab\" RGBA(1, 0, 0, 1)", game.Shown("LevelText"));

        string output = game.Do(Complete);
        Assert.Equal(new[] { 0 }, game.Saved.bossesDefeated);
        Assert.Single(game.Saved.recipesOwned);
        Assert.Contains(game.Saved.recipesOwned[0], new[] { 0, 1 });
        // Four stages at 10 each make 40, plus 100 for the boss; the boss completion plays no
        // StageEnd sound but raises the after-boss animation event, and the indicators start empty
        // again.
        Assert.Equal(40 + 100, Session.Data.diamonds);
        Assert.Equal(6, StageSystemManager.Instance.currentStage);
        Assert.Contains("event: AnimationAfterBossFightEvent", output);
        Assert.DoesNotContain("StageEnd", output);
        Assert.EndsWith("IsBoss False", game.Shown("StageIndicators"));
        Assert.Contains("Indicator5: image Indicator fill 0 ", game.Do("show"));

        // The money count starts between 1.6 s and 3.1 s after the boss falls, with the StageEnd
        // sound; the boss ad button appears one second later.
        output = game.Do("wait 1.6");
        Assert.DoesNotContain("HIT", output);
        output = game.Do("wait 1.5");
        Assert.Contains("HIT", output);
        Assert.Contains("sound: StageEnd 1", output);
        Assert.Contains("MoneyText: \"140\"", game.Do("show"));
        Assert.Equal("", game.Shown("BossWatchAdButton"));
        Assert.Contains("LevelText: \"LEVEL 6\" RGBA(1, 1, 1, 1)", game.Do("wait 1", "show"));
        Assert.StartsWith("BossWatchAdButton: button", game.Shown("BossWatchAdButton"));
    }

    [Fact]
    public void ABossAlreadyDefeatedOrWithNoRecipeLeftGivesNoRecipe()
    {
        using Session game = new Session(profile: "{\"bossesDefeated\":[0],\"recipesOwned\":[2,3]}");
        game.Play();
        // Boss 0 is already recorded, so it is not added again and no recipe is given.
        game.Do(Enumerable.Repeat(Complete, 5).ToArray());
        Assert.Equal(new[] { 0 }, Session.Data.bossesDefeated);
        Assert.Equal(new[] { 2, 3 }, Session.Data.recipesOwned);

        game.Do(Enumerable.Repeat(Complete, 5).ToArray());
        // Shark, the tenth-stage boss, is newly recorded yet recipesOwned stays [2, 3]; diamonds
        // total 40 + 100 + 40 + 250, so Shark pays 250.
        Assert.Equal("Boss Shark", BossPatternDatabase.Instance.currentBoss.name);
        Assert.Equal(new[] { 0, 1 }, game.Saved.bossesDefeated);
        Assert.Equal(new[] { 2, 3 }, game.Saved.recipesOwned);
        Assert.Equal(40 + 100 + 40 + 250, game.Saved.diamonds);
    }

    [Fact]
    public void TheAfterBossWindowPaysTheBossDiamondsAgainForAnAdAndThenClaims()
    {
        using Session game = new Session();
        game.Play();
        game.Do(Enumerable.Repeat(Complete, 5).ToArray());
        string output = game.Do("wait 4");
        // Four seconds after the boss, the window opens with its sound and disables throwing,
        // offering +100.
        Assert.Contains("sound: WindowOpen 1\nevent: SlipperCanThrowNotifyEvent False", output);
        Assert.StartsWith("BossRewardText: \"+100<sprite=0>\"", game.Shown("BossRewardText"));

        output = game.Do("tap BossWatchAdButton");
        Assert.Contains("ad: rewardedVideo shown", output);
        // The ad pays another 100 to the save at once, 140 to 240, while MoneyText reads 140 at
        // 0.8 s and 240 a second later.
        Assert.Equal(240, game.Saved.diamonds);
        Assert.Contains(Session.ActiveChildren(BackgroundPooler.SharedInstance), name => name == "UIDiamondFX(Clone)");
        Assert.Contains("MoneyText: \"140\"", game.Do("wait 0.8", "show"));
        output = game.Do("wait 1");
        Assert.Contains("sound: MoneyCount 1", output);
        Assert.Contains("MoneyText: \"240\"", game.Do("show"));

        output = game.Do("tap BossClaimButton");
        // Claiming enables throwing again, closes the window and counts 100 HIT lines within a
        // second.
        Assert.Contains("event: SlipperCanThrowNotifyEvent True", output);
        Assert.DoesNotContain("WatchAdAfterBoss", game.Shown("panels"));
        Assert.Equal(100, Regex.Matches(game.Do("wait 1"), "error: HIT").Count);
    }

    [Fact]
    public void StageIndicatorAnimationEventsAndTheContextMenu()
    {
        using Session game = new Session();
        game.Play();
        // On stage 1 the before-boss event raises nothing, while the shake event raises a camera
        // shake.
        Assert.DoesNotContain("event:", game.Do("send StageIndicators BeforeBossSpawnEvent"));
        Assert.Contains("event: CameraShakeEvent", game.Do("send StageIndicators ShakeCameraEvent"));

        // Four StageComplete sends reach stage 5 and pay 40, as four events would; the before-boss
        // event then marks the boss, and ResetBossStageAnimation clears it.
        game.Do("send Systems StageComplete", "send Systems StageComplete", "send Systems StageComplete", "send Systems StageComplete");
        Assert.Equal(5, StageSystemManager.Instance.currentStage);
        Assert.Equal(40, Session.Data.diamonds);
        Assert.Contains("event: AnimationBeforeBossFightEvent", game.Do("send StageIndicators BeforeBossSpawnEvent"));
        Assert.EndsWith("IsBoss True", game.Shown("StageIndicators"));
        game.Do("send StageIndicators ResetBossStageAnimation");
        Assert.EndsWith("IsBoss False", game.Shown("StageIndicators"));
    }
}
