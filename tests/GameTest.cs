using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the example host does, with its own save folder, and
/// plays it with the console's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "numgame-test-" + Guid.NewGuid().ToString("N"));
    private readonly TextWriter originalOut = Console.Out;
    private StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
    }

    /// <summary>
    /// A new process's start: the game's plain singletons are created again.
    /// </summary>
    protected void StartGame()
    {
        foreach (Type type in typeof(GameDataManager).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
        {
            for (Type b = type.BaseType; b != null; b = b.BaseType)
            {
                if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Singleton<>))
                {
                    b.GetField("instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
                }
            }
        }
        GameHost.Start(DataDir);
    }

    /// <summary>
    /// Runs console commands (one a line) and returns what they printed.
    /// </summary>
    protected string Play(string commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in commands.Split('\n'))
        {
            PlayerConsole.Execute(line);
        }
        return output.ToString();
    }

    /// <summary>
    /// What the log printed since the last Play.
    /// </summary>
    protected string Log => output.ToString();

    protected static PlayerDate Player => GameDataManager.Instance.playerDate;

    public void Dispose()
    {
        Console.SetOut(originalOut);
        Assert.Empty(Debug.Exceptions);
        try
        {
            Directory.Delete(DataDir, true);
        }
        catch (IOException)
        {
        }
    }
}
