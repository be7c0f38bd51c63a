using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new start of the game: no scene, no saved prefs, its own data folder, and the console captured.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        GameManager.GameStateChangeInterfaces.Clear();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        UserConfig.Vibration = true;
        UserConfig.LocalNotifications = true;
        GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
        Console.SetOut(output);
    }

    protected string Output { get { return output.ToString(); } }

    protected static int Count(string text, string part)
    {
        return text.Split(part).Length - 1;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(Application.persistentDataPath, true);
    }
}
