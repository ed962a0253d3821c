// Stand-in for the Google Play Games plug-in (a sign-in service, not rebuilt): the player signs in
// with no account, and each leaderboard's best score is kept here and printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public sealed class PlayGamesPlatform : ISocialPlatform
    {
        private readonly Dictionary<string, long> m_bestScores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public ILocalUser localUser { get; } = new LocalUser(true);

        /// <summary>Makes this platform Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public bool IsAuthenticated() => localUser.authenticated;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            m_bestScores[board] = m_bestScores.TryGetValue(board, out long best) ? Math.Max(best, score) : score;
            Console.WriteLine($"leaderboard: {board} {score} (best {m_bestScores[board]})");
            callback?.Invoke(true);
        }
    }
}
