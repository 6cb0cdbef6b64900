// Stand-in for the engine's Social API (achievements and leaderboard), a service that can't be had here:
// signed out until the host signs in; a report succeeds only when signed in, and goes nowhere.
using System;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser { get; internal set; } = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(localUser.authenticated);

        public static void ReportScore(long score, string board, Action<bool> callback) => callback(localUser.authenticated);
    }
}
