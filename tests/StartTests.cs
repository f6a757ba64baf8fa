using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartCreatesTheSavesAndTheNextStartReadsThem()
    {
        StartGame();
        Assert.Contains("[RedEnvelopeHelper] -> LoginListener.onSuccess", Log);
        Assert.Contains("[AnyThink] rewarded video load", Log);
        Assert.Contains("场景加载进度：100%", Log);
        Assert.Contains("进入场景：LevelGameScene", Log);
        Assert.True(AppStart.Instance.UICarmera.activeSelf);
        Assert.NotNull(AppStart.Instance.GetComponent<UnityPlugin>());
        Assert.Contains("Ui_Start/", Play("show"));

        Play("call Ui_Start.OnStartOnclick\nquit");
        string[] saves = { "gameData.data", "singleData.data", "taskBase.data", "OffLineBase.data", "AchievementBase.data", "RedBase.data" };
        Assert.All(saves, save => Assert.True(File.Exists(Path.Combine(DataDir, save)), save));

        string game = Path.Combine(DataDir, "gameData.data");
        File.WriteAllText(game, File.ReadAllText(game).Replace("\"Goid\": 0", "\"Goid\": 500"));
        StartGame();
        Assert.Equal(500, Player.Gold);
        Assert.Contains("GoidText: 500", Play("call Ui_Start.OnStartOnclick\nwait 1\nshow"));
    }

    [Fact]
    public void StartButtonOpensTheCalendarAndTheBar()
    {
        StartGame();
        string screen = Play("call Ui_Start.OnStartOnclick\nwait 1\nshow");
        Assert.DoesNotContain("Ui_Start/", screen);
        Assert.Contains("monthText: 1月", screen);
        Assert.Equal(42, Object.FindObjectsOfType<DayItem>().Length);
        Assert.Contains("DayItem (2)/currentTip", screen);
        Assert.Contains("tipText: 10", screen);
        Assert.Contains("GoidText: 0", screen);
        Assert.Contains("showText: 体力已满", screen);
    }
}
