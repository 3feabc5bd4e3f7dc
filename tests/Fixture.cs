using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh save folder and the main scene built by the start.
/// </summary>
public abstract class Fixture : IDisposable
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected Fixture()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
        Rebuild();
    }

    /// <summary>
    /// Builds the scene again over the same save folder, as a second run of the game would.
    /// </summary>
    protected void Rebuild()
    {
        typeof(SaveData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Start.Build();
    }

    protected static string Run(string command)
    {
        return Start.Run(command);
    }

    /// <summary>
    /// From the menu into MODE (signed in today, so no sign-in screen covers the game).
    /// </summary>
    protected static void Play(string mode)
    {
        Save.LastSignInTime = DateTime.Now;
        Run("frames 60");
        Run("click UI_SelectView/btn_ModeButton");
        Run("click UI_ModesView/btn_" + mode);
        Run("frames 5");
    }

    protected static GameManager Game => GameManager.Instance;

    protected static SaveData Save => SaveData.Instance;

    public void Dispose()
    {
        Directory.Delete(SaveFolder, true);
    }
}
