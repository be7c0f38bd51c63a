// Stand-in for the Google Play games services plug-in (sign-in and leaderboards): no server is reached; the host connects it.
using System;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public static class GooglePlayConnection
{
    public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
}

public class GP_Leaderboard
{
    public string Id;
}

public class GP_LeaderboardResult
{
    public bool isSuccess;
    public string message;
    public GP_Leaderboard Leaderboard;
}

public class GooglePlayManager
{
    public static readonly GooglePlayManager instance = new GooglePlayManager();
    public static event Action<GP_LeaderboardResult> ActionScoreSubmited;

    public void SubmitScoreById(string leaderboardId, long score)
    {
        Console.WriteLine("[Google Play] score " + score + " submitted to " + leaderboardId);
        ActionScoreSubmited?.Invoke(new GP_LeaderboardResult { isSuccess = true, message = "score " + score + " submitted", Leaderboard = new GP_Leaderboard { Id = leaderboardId } });
    }
}
