/// <summary>
/// Difficulty starts at 0 with each game and rises by one with each stage.
/// </summary>
public class DifficultyManager : Singleton<DifficultyManager>
{
    public int currentDifficulty;

    public void Initialize()
    {
        currentDifficulty = 0;
    }

    public void UpdateDifficulty()
    {
        currentDifficulty += 1;
    }
}
