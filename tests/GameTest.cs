using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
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
    /// Starts once, changes the records, saves them and starts again from the saves.
    /// </summary>
    protected void StartWithSave(Action edit)
    {
        StartGame();
        edit();
        GameDataManager data = GameDataManager.Instance;
        data.SaveGameData();
        data.SaveTaskBase();
        data.SaveOffLineBase();
        data.SaveAchievementBase();
        data.SaveUseRedBase();
        StartGame();
    }

    /// <summary>
    /// A private field of the game's code, read as the screen shows it.
    /// </summary>
    protected static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
    }

    /// <summary>
    /// Taps the right (or a wrong) answer of the question on screen, then waits.
    /// </summary>
    protected void Answer(bool right, UIBase game = null, float wait = 1)
    {
        game = game ?? UIManager.Instance.GetResUI("Ui_Game");
        if (Field<int>(game, "AsType") == 1)
        {
            int judge = Field<int>(game, "Isjudge");
            AnswerItem1 item1 = Object.FindObjectsOfType<AnswerItem1>().First(a => (Field<int>(a, "ThisNum") == judge) == right);
            Play("call AnswerItem1[" + Array.IndexOf(Object.FindObjectsOfType<AnswerItem1>(), item1) + "].OnClick\nwait " + wait);
            return;
        }
        AnswerItem[] items = Object.FindObjectsOfType<AnswerItem>();
        AnswerItem item = items.First(a => (Field<int>(a, "ThisNum") == GameManager.Instance.LevelNum) == right);
        Play("call AnswerItem[" + Array.IndexOf(items, item) + "].OnClick\nwait " + wait);
    }

    /// <summary>
    /// The start screen's button: the calendar and the bar.
    /// </summary>
    protected void OpenCalendar()
    {
        Play("call Ui_Start.OnStartOnclick\nwait 1");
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
