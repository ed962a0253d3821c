/*
 * Plays through stages by sending game events and checks the state held by the manager singletons:
 * Play starting stage one, play-again skipping the menu animations, tries running out into game
 * over with an ad, leaderboard posts and panels, surplus tries ignored, scoring and high-score
 * keeping, event sounds with the rising bound-hit sounds, and the miss flash and tutorial hint.
 * Most tests start through Session.Play, which waits out the splash, taps Play and waits one
 * second.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PlayTests
{
    [Fact]
    public void PlayButtonStartsStageOneAndSwapsInThePlayPanel()
    {
        using Session game = new Session();
        game.Do("wait 3");
        // The tap's output is captured alone, so the Spawn sound is known to play on the tap
        // itself.
        string output = game.Do("tap PlayButton");

        Assert.Equal(GameStateEnums.Playing, GameManager.Instance.currentGameState);
        Assert.Equal(1, StageSystemManager.Instance.currentStage);
        Assert.Equal(0, DifficultyManager.Instance.currentDifficulty);
        Assert.Equal(3, SlipperTriesManager.Instance.currentTries);
        Assert.Contains("sound: Spawn", output);

        string shown = game.Do("wait 1", "show");
        Assert.Contains("panels: HUD, PlayMenu", shown);
        // Stage one brings the first can pattern and the first spinner pattern.
        Assert.Contains("patterns: CanPattern1, SpinnerPattern1", shown);
        Assert.Contains("Indicator1: image Indicator fill 1 ", shown);
        Assert.Contains("LevelText: \"LEVEL 1\" RGBA(1, 1, 1, 1)", shown);
    }

    [Fact]
    public void PlayAgainStartsPlayingWithoutTheMenuAnimations()
    {
        using Session game = new Session();
        game.Play();
        game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 1");
        // Play again after a loss followed by a stage-complete request leaves the stage at 1 and
        // the tries refilled to 3.
        game.Do("event StageCompleteRequestEvent", "tap PlayAgainButton", "wait 1");

        Assert.Equal(GameStateEnums.Playing, GameManager.Instance.currentGameState);
        Assert.Equal(1, StageSystemManager.Instance.currentStage);
        Assert.Equal(3, SlipperTriesManager.Instance.currentTries);
        Assert.StartsWith("panels: HUD, PlayMenu", game.Shown("panels"));
    }

    [Fact]
    public void TheThirdTryEndsTheGameReportsAndShowsTheGameOverPanel()
    {
        using Session game = new Session();
        game.Play();
        // The touch and the can hit cost no tries; two tried events take 3 tries down to 1 while
        // the game keeps playing.
        game.Do("event PlayerTouchedSlipperEvent", "event CanHitNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 0.2");
        Assert.Equal(1, SlipperTriesManager.Instance.currentTries);
        Assert.Equal(GameStateEnums.Playing, GameManager.Instance.currentGameState);

        // The third try ends the game within 0.1 s with a video ad, and the leaderboard lines
        // arrive in the next 0.1 s, so the output of both waits is joined; the score of 1 comes
        // from the single can hit.
        string output = game.Do("event SlipperTriedNotifyEvent", "wait 0.1");
        Assert.Equal(GameStateEnums.GameOver, GameManager.Instance.currentGameState);
        Assert.Contains("ad: video shown", output);
        output += game.Do("wait 0.1");
        Assert.Contains("leaderboard: YOUR_LEADERBOARD_ID_MOST_SCORE 1 ", output);
        Assert.Contains("leaderboard: YOUR_LEADERBOARD_ID_STRONG_ROASTER 0 ", output);

        string shown = game.Do("wait 1", "show");
        Assert.Contains("panels: HUD, GameOverMenu", shown);
        Assert.Contains("GameOverScore: \"1\"", shown);
        Assert.Contains("GameOverBestScore: \"BEST SCORE 1\"", shown);
        Assert.Contains("GameOverLevel: \"LEVEL 1\"", shown);
        // Playing again brings the tutorial text back.
        Assert.Contains("Tutorial: \"SWIPE TO THROW\"", game.Do("tap PlayAgainButton", "wait 1", "show"));

        // After play again, losing and then requesting a stage completion still ends on the
        // game-over menu.
        game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 0.1", "event StageCompleteRequestEvent", "wait 1");
        Assert.StartsWith("panels: HUD, GameOverMenu", game.Shown("panels"));
    }

    [Fact]
    public void TriesPastTheLastEndTheGameOnceAndOnlyWhilePlaying()
    {
        using Session game = new Session();
        // A try sent before Play leaves the count at 0 and starts no game over.
        game.Do("wait 3", "event SlipperTriedNotifyEvent", "wait 0.2");
        Assert.Equal(0, SlipperTriesManager.Instance.currentTries);

        game.Do("tap PlayButton", "wait 1");
        // Four tries, one more than the three given, yield exactly one GameOver line and one ad,
        // and the count stops at 0.
        string output = game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 0.5");
        Assert.Single(Regex.Matches(output, "error: GameOver"));
        Assert.Single(Regex.Matches(output, "ad: video shown"));
        Assert.Equal(0, SlipperTriesManager.Instance.currentTries);
    }

    [Fact]
    public void CanHitsScoreAndGameOverKeepsOnlyAHigherScore()
    {
        using Session game = new Session(profile: "{\"playerHighScore\":2}");
        game.Play();
        game.Do("event CanHitNotifyEvent", "event CanHitNotifyEvent", "event CanHitNotifyEvent");
        Assert.Equal(3, ScoreManager.Instance.score);
        game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 1");
        Assert.Equal(3, game.Saved.playerHighScore);

        game.Do("tap RestartButton", "wait 1", "event CanHitNotifyEvent");
        // After Restart the score starts again from 0, so one hit reads 1, and losing with 1
        // leaves 3 both live and saved.
        Assert.Equal(1, ScoreManager.Instance.score);
        game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 1");
        Assert.Equal(3, Session.Data.playerHighScore);
        Assert.Equal(3, game.Saved.playerHighScore);
    }

    [Fact]
    public void WorldEventsPlayTheirSoundsAndTheBoundHitsRise()
    {
        using Session game = new Session();
        game.Play();
        // The bracketed patterns accept either of two variants of each sound; a can hit also plays
        // Spill at volume 0.25.
        Assert.Matches("sound: Throw[12] 1\n", game.Do("event SlipperLaunchNotifyEvent"));
        Assert.Matches("sound: CanHit[12] 1\nsound: Spill 0.25\n", game.Do("event CanHitNotifyEvent"));
        Assert.Equal("sound: Miss 1\n", game.Do("event SlipperMissNotifyEvent"));
        Assert.Matches("sound: Spawn[12] 1\n", game.Do("event CanPatternSpawnEvent"));

        string rising = "";
        // Seven bound hits give Rise1, Rise1, Rise2, Rise2, Rise3, Rise3, then Rise1 again: each
        // step repeats twice in a six-hit cycle; the replace strips each "sound: X 1" line down to
        // its name.
        for (int hit = 0; hit < 7; hit++)
            rising += game.Do("event CanHitBoundEvent");
        Assert.Equal("Rise1 Rise1 Rise2 Rise2 Rise3 Rise3 Rise1", Regex.Replace(rising, @"sound: (\w+) 1\n", "$1 ").Trim());

        game.Do("event CanHitBoundEvent", "event CanHitBoundEvent", "event CanHitBoundEvent");
        // After ten hits, a stage completion starts the sequence over at Rise1, and so does game
        // over after two more hits.
        Assert.Contains("sound: StageEnd 1", game.Do("event StageCompleteRequestEvent"));
        Assert.Equal("sound: Rise1 1\n", game.Do("event CanHitBoundEvent"));
        game.Do("event CanHitBoundEvent", "event CanHitBoundEvent");
        game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 0.5");
        Assert.Equal("sound: Rise1 1\n", game.Do("event CanHitBoundEvent"));
    }

    [Fact]
    public void AMissFlashesTheHurtImageAndOnlyTheFirstTouchHidesTheTutorial()
    {
        using Session game = new Session();
        game.Play();
        // A miss leaves the hurt image clear at 0.2 s, visible at 0.35 s and clear again by 0.85
        // s.
        game.Do("event SlipperMissNotifyEvent", "wait 0.2");
        Assert.EndsWith("RGBA(1, 1, 1, 0)", game.Shown("SlipperHurt"));
        game.Do("wait 0.15");
        Assert.DoesNotContain("RGBA(1, 1, 1, 0)", game.Shown("SlipperHurt"));
        game.Do("wait 0.5");
        Assert.EndsWith("RGBA(1, 1, 1, 0)", game.Shown("SlipperHurt"));

        // The first touch hides the tutorial and a second touch keeps it hidden; after losing and
        // playing again, its line is back.
        game.Do("event PlayerTouchedSlipperEvent", "wait 1");
        Assert.Equal("", game.Shown("Tutorial"));
        game.Do("event PlayerTouchedSlipperEvent", "wait 1");
        Assert.Equal("", game.Shown("Tutorial"));
        game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 1");
        game.Do("tap PlayAgainButton", "wait 1");
        Assert.StartsWith("Tutorial", game.Shown("Tutorial"));
    }
}
