/*
 * Plays levels from the calendar: browsing days and months, normal, true/false, holiday and cat
 * levels, the pause and lose dialogs, the red-envelope win, and the visual effects. StartToday
 * picks the day whose current marker is shown and starts it, and the base class's Answer taps a
 * right or wrong answer according to the game's private fields. Tests that set mLevel through
 * StartWithSave jump straight to that day's level type. Many checks read the printed screen after
 * waits long enough for panels and animations to settle.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : GameTest
{
    /// <summary>
    /// Finds the day row whose current-day marker is active, opens its tip and starts the level.
    /// First throws if no row is marked current.
    /// </summary>
    private void StartToday()
    {
        DayItem today = Object.FindObjectsOfType<DayItem>().First(d => d.currentTip.activeSelf);
        today.OnClick();
        Play("call Ui_Level.StartBtnOnclick\nwait 1");
    }

    [Fact]
    public void CalendarShowsTheDayTipAndBrowsesTheReachedMonths()
    {
        StartGame();
        OpenCalendar();
        string tip = Play("call DayItem[2].OnClick\nshow");
        // DayItem[2] is the first day of the first month, and its tip lists 3 questions.
        Assert.Contains("mDate: 1月1日", tip);
        Assert.Contains("mTopic: 3", tip);
        Play("call Ui_Level.CloseBtnOnClick\nwait 1");
        Assert.False(((Ui_Level)UIManager.Instance.GetResUI("Ui_Level")).mTipGame.activeSelf);

        StartWithSave(() =>
        {
            // Level 60 in month 3 lets the player browse months 1 to 3.
            Player.mLevel = 60;
            Player.mMonth = 3;
        });
        OpenCalendar();
        Assert.Contains("decorate: [Standard]", Play("show"));
        // At the furthest reached month, the next-month button keeps month 3 shown.
        Assert.Contains("monthText: 3月", Play("call Ui_Level.NextMonthBtnOnClick\nshow"));
        Assert.Contains("monthText: 2月", Play("call Ui_Level.ReviewLastMonthBtnOnClick\nshow"));
        // Three steps back from month 3 stop at month 1 and do not go earlier.
        Assert.Contains("monthText: 1月", Play("call Ui_Level.ReviewLastMonthBtnOnClick\ncall Ui_Level.ReviewLastMonthBtnOnClick\nshow"));
        string tabs = Play("call MonthItem[0].Click\nshow");
        Assert.Contains("MonthItem/lastGame/lastText: 1", tabs);
        Assert.Contains("MonthItem (2)/currentGame", tabs);
        // The month tabs show month 1 with its last level, month 2 as current and month 3 as
        // locked.
        Assert.Contains("MonthItem (3)/lockGame", tabs);

        Play("call Ui_Level.NextMonthBtnOnClick\ncall Ui_Level.NextMonthBtnOnClick");
        // Every day row showing a holiday badge must carry a holiday name.
        Assert.All(Object.FindObjectsOfType<DayItem>().Where(d => d.HolidayGame.activeSelf), d => Assert.NotEqual("", Field<string>(d, "Holidays")));
    }

    [Fact]
    public void NormalLevelIsWonByItsRightAnswersAndUnlocksTheNextDay()
    {
        StartGame();
        OpenCalendar();
        StartToday();
        // Starting a level costs one stamina, taking the fresh 10 to 9.
        Assert.Equal(9, Player.Vit);
        Assert.Contains("mlevelNum: 1/3", Play("show"));
        // A wrong answer keeps the count at question 1 of 3.
        Answer(false);
        Assert.Contains("mlevelNum: 1/3", Play("show"));
        Answer(true);
        Assert.Contains("mlevelNum: 2/3", Play("show"));
        Answer(true);
        Answer(true);
        // After the third right answer, the wait lets the end dialog open; a win pays 100 gold.
        Play("wait 2");
        Assert.NotNull(UIManager.Instance.GetResUI("Ui_EndTip"));
        Assert.Equal(100, Player.Gold);

        string calendar = Play("call Ui_EndTip.ReturnDayBtnOnClick\nwait 1\nshow");
        // Returning to the calendar advances mLevel to 2, marks day 2 done and day 3 current.
        Assert.Equal(2, Player.mLevel);
        Assert.Contains("DayItem (2)/finishTipGame", calendar);
        Assert.Contains("DayItem (3)/currentTip", calendar);
        Assert.Contains("GoidText: 100", calendar);
    }

    [Fact]
    public void TrueFalseLevelJudgesTheShownResultAndGoesOnToTheNextTip()
    {
        // Level 2 is a true/false level, whose question row is printed as mNumber1.
        StartWithSave(() => Player.mLevel = 2);
        OpenCalendar();
        StartToday();
        Assert.Contains("mNumber1/", Play("show"));
        // A wait of 0 checks the pause right after a wrong answer; after one more second the same
        // question is still 1/3.
        Answer(false, null, 0);
        Assert.False(((Ui_Game)UIManager.Instance.GetResUI("Ui_Game")).IsStart);
        Play("wait 1");
        Assert.Contains("mlevelNum: 1/3", Play("show"));
        Answer(true);
        Answer(true);
        Answer(true);
        Play("wait 2");
        // Continuing from the end dialog moves on to the next day's tip.
        Assert.Contains("mDate: 1月3日", Play("call Ui_EndTip.GoOnBtnOnClick\nwait 2\nshow"));
    }

    [Fact]
    public void HolidayLevelIsWonWhenItsClockRunsOut()
    {
        // Level 3 is a holiday level shown with 9 as its tip number; it ends on its clock rather
        // than on answers.
        StartWithSave(() => Player.mLevel = 3);
        OpenCalendar();
        StartToday();
        Assert.Contains("mTipNumText: 9", Play("show"));
        // No end dialog after 5 seconds but one by 11, so the clock runs out between the two.
        Play("wait 5");
        Assert.Null(UIManager.Instance.GetResUI("Ui_EndTip"));
        Play("wait 6");
        Assert.NotNull(UIManager.Instance.GetResUI("Ui_EndTip"));
        Assert.Equal(1, GameDataManager.Instance.achievenebtBase.AchievementDic["Level"]);
    }

    [Fact]
    public void CatLevelBringsTheIncreaseRevenuePopupWhichRaisesTheFortune()
    {
        StartWithSave(() => Player.mLevel = 5);
        // Fortune is set after the reload, in memory only, before the cat level is played.
        GameDataManager.Instance.offLineBase.Fortune = 5;
        OpenCalendar();
        StartToday();
        // Waiting 12 seconds lets the level's clock end it. The pass effect exists 0.4 seconds
        // after returning, and the revenue popup is shown a further 0.6 seconds later.
        Play("wait 12\ncall Ui_EndTip.ReturnDayBtnOnClick\nwait 0.4");
        Assert.NotNull(GameObject.Find("ef_guoguan_new(Clone)"));
        Play("wait 0.6");
        Assert.True(((Ui_Level)UIManager.Instance.GetResUI("Ui_Level")).mIncreaseRevenues.activeSelf);
        Play("call Ui_Level.YesBtnOnClick\nwait 1");
        // Accepting the popup is expected to leave Fortune at 1.
        Assert.Equal(1, GameDataManager.Instance.offLineBase.Fortune);
    }

    [Fact]
    public void PauseDialogAndTogglesControlTheLevel()
    {
        StartGame();
        OpenCalendar();
        StartToday();
        Ui_Game game = (Ui_Game)UIManager.Instance.GetResUI("Ui_Game");
        // Closing pauses the level; continuing from the pause dialog resumes it.
        Play("call Ui_Game.CloseBtnOnClick\nwait 1");
        Assert.False(game.IsStart);
        Play("call Ui_GameTip.GoOnBtnOnclick\nwait 1");
        Assert.True(game.IsStart);

        // Each toggle flips its icon and its saved flag, and all three are expected off afterward.
        string icons = Play("call Ui_Game.Audio1BtnOnClick\ncall Ui_Game.Audio2BtnOnClick\ncall Ui_Game.ShakeBtnOnClick\nshow");
        Assert.Contains("[ui_music_off]", icons);
        Assert.Contains("[ui_sound_off]", icons);
        Assert.Contains("[ui_shake_off]", icons);
        Assert.False(Player.mIsGameBGMOpen || Player.mIsGameSoundOpen || Player.mIsGameVibrator);
        Assert.Contains("打开红包", Play("call Ui_Game.RedPackOnClick\nwait 1.5"));

        // Returning from the pause dialog hides the game and shows the calendar.
        Play("call Ui_Game.CloseBtnOnClick\nwait 1\ncall Ui_GameTip.ReturnOnclick\nwait 1");
        Assert.False(game.gameObject.activeSelf);
        Assert.True(UIManager.Instance.GetResUI("Ui_Level").gameObject.activeSelf);
    }

    [Fact]
    public void FourthWinOpensARedEnvelopeAfterAVideo()
    {
        // A red count of 1 makes this win open the red envelope dialog, which shows claimGoid.
        StartWithSave(() => Player.redCount = 1);
        OpenCalendar();
        StartToday();
        Answer(true);
        Answer(true);
        Answer(true);
        string red = Play("wait 2\nshow");
        Assert.Contains("Ui_luckRed/UIPanrt/NumText: " + RedEnvelopeManager.Instance.claimGoid, red);
        Assert.True(RedEnvelopeManager.Instance.claimGoid > 0);

        Assert.Contains("OpenRedEnvelopeListener.onSuccess", Play("call Ui_luckRed.VideoBtnOnClick\nwait 3"));
        // Watching the video is expected to leave redCount at 4 and still advance to level 2.
        Assert.Equal(4, Player.redCount);
        Assert.Equal(2, Player.mLevel);
        Assert.Contains("mDate: 1月2日", Play("show"));
    }

    [Fact]
    public void LoseDialogRestartsReturnsOrCloses()
    {
        StartGame();
        OpenCalendar();
        StartToday();
        Answer(true);
        // Restarting from the lose dialog charges another start, taking stamina from 9 to 8, and
        // goes back to question 1.
        Play("call UIManager.OpenUI<Ui_End>\nwait 1\ncall Ui_End.RestartBtnOnClick\nwait 1");
        Assert.Equal(8, Player.Vit);
        Assert.Contains("mlevelNum: 1/3", Play("show"));

        Ui_Game game = (Ui_Game)UIManager.Instance.GetResUI("Ui_Game");
        // IsStart is cleared by hand so the return button's resume can be observed.
        game.IsStart = false;
        Play("call UIManager.OpenUI<Ui_End>\nwait 1\ncall Ui_End.ReturnBtnOnClick\nwait 1");
        Assert.True(game.IsStart);

        // Closing the lose dialog removes it and goes back to the calendar.
        Play("call UIManager.OpenUI<Ui_End>\nwait 1\ncall Ui_End.CloseOnClick\nwait 1");
        Assert.Null(UIManager.Instance.GetResUI("Ui_End"));
        Assert.False(game.gameObject.activeSelf);
        Assert.True(UIManager.Instance.GetResUI("Ui_Level").gameObject.activeSelf);
    }

    [Fact]
    public void EffectsFlyCoinsPopInAndShowTips()
    {
        StartGame();
        OpenCalendar();
        Play("call GameManager.GoidAdd 50\nwait 0.5");
        Transform coins = UIManager.Instance.transform.Find("FlyGoidPanrt(Clone)");
        Assert.NotNull(coins);
        Play("wait 5");
        // Unity's overloaded equality reports a destroyed object as null, so this checks that the
        // coin effect was destroyed.
        Assert.True(coins == null);

        Assert.Contains("tip(Clone)/Text: 你好", Play("call GameManager.Tip Ui_Level 你好\nshow"));
        // The tip is gone 1.2 seconds later.
        Assert.DoesNotContain("tip(Clone)", Play("wait 1.2\nshow"));

        Play("call ToolsManager.DOTweenAnimCtr Ui_Bar 0.2 0.2");
        // The scale tween first shrinks the bar, then restores it to one after half a second.
        Assert.True(UIManager.Instance.GetResUI("Ui_Bar").transform.localScale.x < 1f);
        Play("wait 0.5");
        Assert.Equal(Vector3.one, UIManager.Instance.GetResUI("Ui_Bar").transform.localScale);
    }

    [Fact]
    public void ThreeOperandLevelAfterATwoOperandOneShowsTheWholeEquation()
    {
        StartGame();
        OpenCalendar();
        StartToday();
        Play("call Ui_Game.CloseBtnOnClick\nwait 1\ncall Ui_GameTip.ReturnOnclick\nwait 1");
        // Setting mLevel after leaving a level, then rebuilding the calendar, makes day 4 current
        // without a save.
        Player.mLevel = 4;
        Play("call Ui_Level.ReviewLastMonthBtnOnClick\ncall UIManager.ShowUI<Ui_Level>\nwait 1");
        StartToday();
        // A three-operand level after a two-operand one is expected to show 7 equation cells.
        Assert.Equal(7, Object.FindObjectsOfType<CountItem>().Length);
    }
}
