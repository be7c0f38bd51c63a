// Stand-in for the iOS Game Center plug-in: the score callback that the game detaches; nothing raises it here.
using System;

public static class GameCenterManager
{
    public static Action<ISN_Result> OnScoreSubmitted;
}

public class ISN_Result
{
    public bool IsSucceeded;
}
