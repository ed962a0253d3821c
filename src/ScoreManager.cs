/// <summary>
/// Scores one for each can hit; at game over a better score becomes the saved high score.
/// </summary>
public class ScoreManager : Singleton<ScoreManager>
{
    public int score;

    /// <summary>
    /// Listeners are added on enable and removed on disable with the same method groups, so a
    /// disabled manager neither scores nor saves.
    /// </summary>
    void OnEnable()
    {
        this.AddEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
        this.AddEventListenerGlobal<CanHitNotifyEvent>(OnCanHitNotifyEvent);
    }

    void OnDisable()
    {
        this.RemoveEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
        this.RemoveEventListenerGlobal<CanHitNotifyEvent>(OnCanHitNotifyEvent);
    }

    void OnGameStateChangeEvent(GameStateChangeEvent e)
    {
        if (e.currentGameState == GameStateEnums.Playing)
        {
            score = 0;
        }
        else if (e.currentGameState == GameStateEnums.GameOver)
        {
            PlayerData playerData = GameManager.Instance.playerProfile.playerData;
            // Only a strictly higher score is saved: with a high score of 12, a game ending at 12
            // writes nothing, while one ending at 13 stores 13 and raises Save for PlayerProfile
            // to write the file.
            if (score > playerData.playerHighScore)
            {
                playerData.playerHighScore = score;
                this.RaiseEventGlobal(new PlayerProfileDataEvent(PlayerProfileDataEnums.Save));
            }
        }
    }

    void OnCanHitNotifyEvent(CanHitNotifyEvent e)
    {
        score += 1;
        this.RaiseEventGlobal(new ScoreNotifyEvent());
    }
}
