/*
 * Checks the menu flow: start-up loading the saved profile into texts, volume and like state; the
 * like reward paid once; the sound toggle's knob slide and stored setting; Escape, the exit prompt
 * and the open-menu count; and the Home, Restart and Menu buttons. game.Saved reads the save file
 * while Session.Data reads the live profile, so comparing them shows whether a change was written
 * out. Tests that call Restart check what survives a new start on the same save folder.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartUpLoadsTheProfileSignsInAndFillsTheMainMenu()
    {
        using Session game = new Session(profile: "{\"playerHighScore\":1234,\"playerHighStage\":7,\"sfxOn\":false,\"playerAlreadyLiked\":true}");
        Assert.Equal(0f, EazyTools.SoundManager.SoundManager.globalSoundsVolume);
        string shown = game.Do("show");
        Assert.Contains("panels: Splash, HUD, MainMenu", shown);
        Assert.Contains("SignInText: \"LOGGED IN\"", shown);
        // The same high score 1234 reads as "1,234" in HighScoreText but unformatted in BestText.
        Assert.Contains("HighScoreText: \"SCORE 1,234\"", shown);
        Assert.Contains("MainLevelText: \"LEVEL 7\"", shown);
        Assert.Contains("BestText: \"BEST: <color=#f1c40f>1234\"", shown);
        Assert.Contains("LikeButton: image Liked ", shown);
        // Splash is still listed after 2 s and gone by 2.6 s, when HUD and MainMenu lead the list.
        game.Do("wait 2");
        Assert.Contains("panels: Splash", game.Shown("panels"));
        game.Do("wait 0.6");
        Assert.Contains("panels: HUD, MainMenu", game.Shown("panels"));

        using Session fresh = new Session();
        Assert.Equal(1f, EazyTools.SoundManager.SoundManager.globalSoundsVolume);
        Assert.Contains("HighScoreText: \"SCORE 0\"", fresh.Do("show"));
        Assert.Contains("LikeButton: image Unliked ", fresh.Do("show"));
    }

    [Fact]
    public void TheLikeRewardIsPaidOnceAndTheButtonStaysLiked()
    {
        // No using here: Restart disposes this session, and the session it returns is disposed by
        // its own using.
        Session game = new Session();
        // The splash is waited out before the tap so the like button responds.
        string output = game.Do("wait 3", "tap LikeButton");
        Assert.Contains("open url: " + Scene.LikePageAddress, output);
        // The 50 diamonds are in the save file right after the tap, while MoneyText only reaches
        // 50 after the 1.6 s count-up.
        Assert.Equal(50, game.Saved.diamonds);
        Assert.True(game.Saved.playerAlreadyLiked);
        Assert.Contains("UIDiamondFX(Clone)", Session.ActiveChildren(BackgroundPooler.SharedInstance));
        Assert.Contains("LikeButton: image Liked ", game.Do("show"));
        Assert.Contains("MoneyText: \"50\"", game.Do("wait 1.6", "show"));

        // A second tap pays nothing: diamonds stay 50 and, 2 s on, no pooled effect child is
        // active.
        game.Do("wait 2", "tap LikeButton", "wait 2");
        Assert.Equal(50, Session.Data.diamonds);
        Assert.Empty(Session.ActiveChildren(BackgroundPooler.SharedInstance));

        using Session again = game.Restart();
        Assert.Contains("LikeButton: image Liked ", again.Do("show"));
        // After the restart the like text is empty but fully opaque.
        Assert.Equal("LikeText: \"\" RGBA(1, 1, 1, 1)", again.Shown("LikeText"));
    }

    [Fact]
    public void TheSoundToggleSlidesTheKnobFlipsTheVolumeAndIsKeptAcrossStarts()
    {
        Session game = new Session();
        game.Do("tap OptionsButton");
        // With the default profile the knob starts at x -125.
        Assert.StartsWith("SoundKnob: image Knob fill 1 RGBA(1, 1, 1, 1); at (-125, 0, 0)", game.Shown("SoundKnob"));
        game.Do("tap SoundButton", "wait 0.1");
        // At 0.1 s the knob is mid-slide at some negative x and the live sfxOn flag is still true,
        // so the flag flips only once the slide ends.
        Assert.Matches(@"at \(-\d+(\.\d+)?, 0, 0\)", game.Shown("SoundKnob"));
        Assert.True(Session.Data.sfxOn);
        game.Do("wait 0.2");
        // By 0.3 s the knob line no longer has a position, the volume is zero and the saved file
        // holds sfxOn false.
        Assert.Equal("SoundKnob: image Knob fill 1 RGBA(1, 1, 1, 1)", game.Shown("SoundKnob"));
        Assert.Equal(0f, EazyTools.SoundManager.SoundManager.globalSoundsVolume);
        Assert.False(game.Saved.sfxOn);
        // With sound off the Miss sound is still played, at volume 0.
        Assert.Contains("sound: Miss 0", game.Do("event SlipperMissNotifyEvent"));

        using Session again = game.Restart();
        // The restarted game reads the saved setting, so the volume is zero and the knob is
        // already at the off end.
        Assert.Equal(0f, EazyTools.SoundManager.SoundManager.globalSoundsVolume);
        again.Do("tap OptionsButton");
        Assert.Equal("SoundKnob: image Knob fill 1 RGBA(1, 1, 1, 1)", again.Shown("SoundKnob"));
        again.Do("tap SoundButton", "wait 0.3");
        Assert.Equal(1f, EazyTools.SoundManager.SoundManager.globalSoundsVolume);
        Assert.True(again.Saved.sfxOn);
    }

    [Fact]
    public void EscapeOpensTheExitPromptAndMenusAreCounted()
    {
        using Session game = new Session();
        // Escape raises the back-button event, opens the exit prompt and counts one open menu; a
        // second Escape takes the count back to 0, and the prompt is then closed with the No
        // button.
        string output = game.Do("key Escape");
        Assert.Contains("event: GeneralBackButtonPressedEvent", output);
        Assert.Contains("ExitMenu", game.Shown("panels"));
        Assert.Equal(1, GameManager.Instance.openMenus);
        game.Do("key Escape");
        Assert.Equal(0, GameManager.Instance.openMenus);
        game.Do("tap ExitNoButton");
        Assert.DoesNotContain("ExitMenu", game.Shown("panels"));

        game.Do("tap OptionsButton");
        Assert.Equal(1, GameManager.Instance.openMenus);
        // Escape and the back tap each lower the count, taking it from 1 to -1.
        game.Do("key Escape", "tap OptionsBackButton");
        Assert.Equal(-1, GameManager.Instance.openMenus);

        // Diamonds are set only in the live profile; after Yes prints the quit line, the save file
        // holds 7, so quitting writes the profile.
        Session.Data.diamonds = 7;
        game.Do("tap OptionsButton", "key Escape");
        Assert.False(UnityEngine.EngineHost.quitRequested);
        Assert.Contains("application: quit", game.Do("tap ExitYesButton"));
        Assert.True(UnityEngine.EngineHost.quitRequested);
        Assert.Equal(7, game.Saved.diamonds);
    }

    [Fact]
    public void HomeRestartAndMenuButtonsSwitchTheGameState()
    {
        using Session game = new Session();
        game.Play();
        // The stage-complete request sent after the loss still pays 10 diamonds; the file holds 10
        // once Restart is tapped, and 20 after the second round ends with Home.
        game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 1", "event StageCompleteRequestEvent");

        game.Do("tap RestartButton");
        Assert.Equal(GameStateEnums.Playing, GameManager.Instance.currentGameState);
        Assert.Equal(1, StageSystemManager.Instance.currentStage);
        Assert.Equal(10, game.Saved.diamonds);
        // The Transition panel is listed right after the tap and gone 1.2 s later.
        Assert.StartsWith("panels: Transition, HUD, GameOverMenu", game.Shown("panels"));
        game.Do("wait 1.2");
        Assert.StartsWith("panels: HUD, PlayMenu", game.Shown("panels"));

        game.Do("event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 1", "event StageCompleteRequestEvent");
        game.Do("tap HomeButton");
        Assert.Equal(GameStateEnums.MainMenu, GameManager.Instance.currentGameState);
        Assert.Equal(20, game.Saved.diamonds);
        string shown = game.Do("wait 1.2", "show");
        Assert.Contains("panels: HUD, MainMenu\n", shown);
        Assert.Contains("PlayPanel: image PlayPanel", shown);
        Assert.Contains("OptionsButton: button", shown);

        // The Menu button after a plain loss, with no stage-complete request, also returns the
        // game to the main menu.
        game.Do("tap PlayButton", "wait 1", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "event SlipperTriedNotifyEvent", "wait 1");
        game.Do("tap MenuButton");
        Assert.Equal(GameStateEnums.MainMenu, GameManager.Instance.currentGameState);
        game.Do("wait 1");
        Assert.StartsWith("panels: HUD, MainMenu", game.Shown("panels"));
    }
}
