/*
 * Drives the game through the GameTest harness: StartGame or StartWithSave launches it, and Play
 * runs newline-separated commands (call, wait, show, quit, key) and returns text that the tests
 * search. The tests then check the log, the scene objects, the save files under DataDir and
 * PlayerPrefs.
 */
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
        // The 0 lower bound fails the test if the 90% progress line is missing, and the upper
        // bound requires it to appear before the path line.
        Assert.InRange(Log.IndexOf("场景加载进度：90%"), 0, Log.IndexOf("hey, we got a path back"));
        Assert.Contains("进入场景：LevelGameScene", Log);
        Assert.True(AppStart.Instance.UICarmera.activeSelf);
        Assert.NotNull(AppStart.Instance.GetComponent<UnityPlugin>());
        Assert.Contains("Ui_Start/", Play("show"));

        Play("call Ui_Start.OnStartOnclick\nquit");
        string[] saves = { "gameData.data", "singleData.data", "taskBase.data", "OffLineBase.data", "AchievementBase.data", "RedBase.data" };
        Assert.All(saves, save => Assert.True(File.Exists(Path.Combine(DataDir, save)), save));

        string game = Path.Combine(DataDir, "gameData.data");
        // Edits the saved text directly, so the second start must read 500 gold from disk; if the
        // formatting differs, Replace changes nothing and the gold check fails.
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

    [Fact]
    public void ANewDayAddsARedEnvelopeDayAndSevenAreKept()
    {
        StartWithSave(() =>
        {
            UseRedBase red = GameDataManager.Instance.useRedBase;
            red.useReadBaseList.Clear();
            // Seven stored days with lastTime one day back: after the start, the first entry is
            // dropped, so the list begins at the second day, and today's entry is appended as the
            // seventh.
            for (int day = 1; day <= 7; day++)
            {
                red.useReadBaseList.Add(new RedBase { dateName = "2026-01-0" + day, redDateList = new System.Collections.Generic.List<RedDate>() });
            }
            red.lastTime = System.DateTime.Now.AddDays(-1);
        });
        System.Collections.Generic.List<RedBase> days = GameDataManager.Instance.useRedBase.useReadBaseList;
        Assert.Equal(7, days.Count);
        Assert.Equal("2026-01-02", days[0].dateName);
        Assert.Equal(System.DateTime.Now.ToString("yyyy-MM-dd"), days[6].dateName);

        // A second start on the same day must not add another entry.
        StartGame();
        Assert.Equal(7, GameDataManager.Instance.useRedBase.useReadBaseList.Count);
    }

    [Fact]
    public void FocusLossQuitAndKeyPKeepOrClearTheirRecords()
    {
        StartWithSave(() => Player.offlineTime = System.DateTime.Now.AddDays(-3));
        // Losing focus must rewrite the offlineTime in gameData.data from three days back to
        // today.
        EngineLoop.Broadcast("OnApplicationFocus", false);
        Assert.Equal(System.DateTime.Now.Date, ConfigManager.Instance.ReadFile<PlayerDate>("gameData.data").offlineTime.Date);

        Play("call ManageManager.SetTrueStartDown\nwait 2.05\nquit");
        Assert.Contains("\"SurpulsTime\":\"298\"", File.ReadAllText(Path.Combine(DataDir, "PlayerPrefs.json")));
        StartGame();
        Assert.Equal(298, PlayerPrefs.GetInt("SurpulsTime"));
        // Pressing P must remove the SurpulsTime key that the earlier start read as 298.
        Play("key P");
        Assert.False(PlayerPrefs.HasKey("SurpulsTime"));
    }
}
