using System.Collections.Generic;

/// <summary>
/// What the player keeps between sessions, saved as JSON by PlayerProfile.
/// </summary>
[System.Serializable]
public class PlayerData
{
    public int diamonds;
    public int playerHighScore;
    public int playerHighStage;
    public bool sfxOn = true;
    public bool playerAlreadyLiked;
    public int commonSlipperPrice = 100;
    public int rareSlipperPrice = 500;
    public int chosenSlipperID;
    public List<int> slippersOwned = new List<int> { 0 };
    public List<int> bossesDefeated = new List<int>();
    public List<int> recipesOwned = new List<int>();
}
