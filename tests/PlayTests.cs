using Xunit;

public class PlayTests
{
    [Fact]
    public void PlayButtonStartsStageOneAndSwapsInThePlayPanel()
    {
        using Session game = new Session();
        game.Do("wait 3");
        string output = game.Do("tap PlayButton");

        Assert.Equal(GameStateEnums.Playing, GameManager.Instance.currentGameState);
        Assert.Equal(1, StageSystemManager.Instance.currentStage);
        Assert.Equal(0, DifficultyManager.Instance.currentDifficulty);
        Assert.Equal(3, SlipperTriesManager.Instance.currentTries);
        Assert.Contains("sound: Spawn", output);

        string shown = game.Do("wait 1", "show");
        Assert.Contains("panels: HUD, PlayMenu", shown);
        Assert.Contains("patterns: CanPattern1, SpinnerPattern1", shown);
        Assert.Contains("Indicator1: image Indicator fill 1 ", shown);
        Assert.Contains("LevelText: \"LEVEL 1\" RGBA(1, 1, 1, 1)", shown);
    }
}
