/// <summary>
/// Holds two constant leaderboard id strings, one for level and one for score.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_level_leaderboard = "YOUR_LEVEL_LEADERBOARD_ID";
	public const string leaderboard_score_leaderboard = "YOUR_SCORE_LEADERBOARD_ID";
	}
