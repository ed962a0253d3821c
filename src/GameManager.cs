using System.Net.Http;
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Holds the player's profile, follows the game state and counts the open menus. Signs the player
/// in to Play Games at start, which the leaderboard reports need.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public PlayerProfile playerProfile;
    public GameStateEnums currentGameState;
    public int openMenus;

    protected override void Awake()
    {
        base.Awake();
        playerProfile = GetComponent<PlayerProfile>();
    }

    void Start()
    {
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) => { });
    }

    void OnEnable()
    {
        this.AddEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
    }

    void OnDisable()
    {
        this.RemoveEventListenerGlobal<GameStateChangeEvent>(OnGameStateChangeEvent);
    }

    void OnGameStateChangeEvent(GameStateChangeEvent e)
    {
        currentGameState = e.currentGameState;
    }

    /// <summary>
    /// The page at uri, or an empty string when it can't be had (offline).
    /// </summary>
    public string GetHtmlFromUri(string uri)
    {
        try
        {
            using (HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(3) })
            {
                return client.GetStringAsync(uri).GetAwaiter().GetResult();
            }
        }
        catch (System.Exception)
        {
            return string.Empty;
        }
    }
}
