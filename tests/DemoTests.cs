/*
 * Drives the demo scenes through Session commands and checks their results as printed text or live
 * engine state: UI tweens on the play button and the game-over title, the dragon's run over a
 * looping terrain with parallax, food pickups with a win at the target, and a VR cursor that
 * follows the mouse and clicks the object it hovers. Each test opens its own Session, and
 * disposing it unloads the scene.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using Xunit;

public class DemoTests
{
    [Fact]
    public void UITweensPunchFadeInAndArePutBackWhenDisabled()
    {
        using Session game = new Session();
        game.Do("wait 1");
        // The three strings are joined, so the check passes if a scale line shows either before or
        // after the 0.13 s wait, whichever moment catches the punch tween.
        Assert.Contains("scale (", game.Shown("PlayButton") + game.Do("wait 0.13") + game.Shown("PlayButton"));
        game.Do("tap PlayButton", "wait 1");
        // A second after the tap, the button's scale must be exactly one again, so the tween
        // leaves no leftover scale behind.
        Assert.Equal(Vector3.one.ToString(), Session.Find("PlayButton").localScale.ToString());

        string lose = "event SlipperTriedNotifyEvent";
        // Three tries events end the game, the same count the other test files use to lose.
        game.Do(lose, lose, lose, "wait 0.5");
        string samples = SampleUntilPunched(game);
        Assert.Contains("\"GAME OVER\" RGBA(1, 1, 1, 0)", samples);
        Assert.Contains("rotation (0, 0, ", samples);
        game.Do("wait 1");
        Assert.Equal("GameOverTitle: \"GAME OVER\" RGBA(1, 1, 1, 1)", game.Shown("GameOverTitle"));

        game.Do("tap RestartButton", "wait 1", lose, lose, lose, "wait 0.5");
        Assert.Contains("rotation (0, 0, ", SampleUntilPunched(game));
        game.Do("tap HomeButton", "wait 1");
        // Home was tapped while the title was still punching, yet its rotation must be back at
        // identity once the menu has switched.
        Assert.Equal(Quaternion.identity.eulerAngles.ToString(), Session.Find("GameOverTitle").rotation.eulerAngles.ToString());
    }

    private static string SampleUntilPunched(Session game)
    {
        string samples = "";
        // Sampling stops at the first line that mentions rotation, or after 60 samples, so the
        // text covers the fade from transparent up to the punch.
        for (int frame = 0; frame < 60 && !samples.Contains("rotation"); frame++)
            samples += game.Shown("GameOverTitle") + "\n";
        return samples;
    }

    [Fact]
    public void TheDragonRunsTheTerrainLoopsAndTheTeleportMovesTheParallaxAlong()
    {
        using Session game = new Session();
        string shown = game.Do("show");
        Assert.Contains("Dragon: at (0.1, 0, 0)", shown);
        Assert.Contains("Terrain: at (0, 0, 0)", shown);
        Assert.Contains("LowerDummy: at (20, 0, 0)", shown);
        // The dragon starts at 0.1 and reads 21.2 after 3.5 s, and Parallax1 at 10.6 is half of
        // 21.2; the terrain has jumped to 20, the LowerDummy's starting x.
        shown = game.Do("wait 3.5", "show");
        Assert.Contains("Dragon: at (21.2, 0, 0)", shown);
        Assert.Contains("Terrain: at (20, 0, 0)", shown);
        Assert.Contains("Parallax1: at (10.6, 0, 0)", shown);

        // The teleport puts the dragon behind the origin and carries both parallax layers back
        // with it; a later show reads Parallax1 at -23.58 rather than -23.63, so the layer keeps
        // moving after the jump.
        shown = game.Do("trigger TeleportZone Dragon", "show");
        Assert.Contains("Dragon: at (-12.88, 0, 0)", shown);
        Assert.Contains("Parallax1: at (-23.63, 0, 0)", shown);
        Assert.Contains("Parallax2: at (-28.96, 0, 0)", shown);
        Assert.Contains("Parallax1: at (-23.58, 0, 0)", game.Do("show"));
    }

    [Fact]
    public void TheDragonEatsFruitAndMeatAndWinsAtTheTarget()
    {
        using Session game = new Session();
        // An eaten apple disappears from the show output, so Shown returns an empty string for it.
        game.Do("trigger Dragon Apple1", "trigger Dragon Steak", "trigger Dragon TeleportZone");
        Assert.Equal("", game.Shown("Apple1"));
        Assert.Equal("FoodLabel1: \"2\"", game.Shown("FoodLabel1"));
        Assert.Equal("FoodLabel2: \"2\"", game.Shown("FoodLabel2"));
        // The second apple is not enough to win; the third one logs the win with the totals, Meat
        // 1 and Fruit 3, and the win line repeats on the next 0.1 s wait.
        Assert.DoesNotContain("You've Won", game.Do("trigger Dragon Apple2"));
        Assert.Contains("log: You've Won Meat 1 Fruit 3", game.Do("trigger Dragon Apple3"));
        Assert.Contains("log: You've Won Meat 1 Fruit 3", game.Do("wait 0.1"));
    }

    [Fact]
    public void TheVRCursorFollowsTheMouseAndClicksWhatItHovers()
    {
        using Session game = new Session();
        game.Do("mouse 100 300");
        // For the mouse at (100, 300), both the cursor object and the static
        // VRInputModule.cursorPosition must read (1, 2, 5).
        Assert.Equal("VRCursor: at (1, 2, 5)", game.Shown("VRCursor"));
        Assert.Equal(new Vector3(1, 2, 5).ToString(), VRInputModule.cursorPosition.ToString());

        // A click counts only while VRInputModule.hovered holds the target: it is set by the
        // trigger enter, cleared to null by the untrigger, and clicks before and after log
        // nothing.
        Assert.DoesNotContain("VRTarget clicked", game.Do("click"));
        game.Do("trigger VRCursor VRTarget");
        Assert.Equal("VRTarget", VRInputModule.hovered.name);
        Assert.Contains("log: VRTarget clicked", game.Do("click"));
        game.Do("untrigger VRCursor VRTarget");
        Assert.Null(VRInputModule.hovered);
        Assert.DoesNotContain("VRTarget clicked", game.Do("click"));
    }
}
