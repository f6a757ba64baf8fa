/*
 * Plays the calendar's daily features through console commands against a save folder that each
 * test rewrites and reloads: stamina refills, the fortune cat, daily tasks, achievement tiers, the
 * lucky draw and sign-in. Each test edits saved records in StartWithSave to fake elapsed time,
 * opens the calendar, drives buttons with Play scripts and then checks both the printed screen and
 * the records in GameDataManager. The wait steps give the game's timed transitions time to finish
 * before the next call. The Chinese strings are tip texts that the game's own code prints.
 */
using System;
using System.Linq;
using Xunit;
using Object = UnityEngine.Object;

public class DailyTests : GameTest
{
    [Fact]
    public void StaminaRefillsWithTimeAndFromAVideoUpToItsCaps()
    {
        StartWithSave(() =>
        {
            // Stamina 7 and an offline stamp 25 minutes old: on the next start the bar is expected
            // to show 9, so 2 points are regained over that time.
            Player.Vit = 7;
            Player.vitOfflineTime = DateTime.Now.AddMinutes(-25);
        });
        OpenCalendar();
        string bar = Play("show");
        Assert.Contains("tipText: 9", bar);
        // The countdown is expected to read nine minutes and some seconds until the next point.
        Assert.Matches("showText: 09:[0-9]{2}", bar);

        // Opening the stamina popup from the bar and then watching one video takes stamina from 9
        // to 12, and the strength task counter rises by one.
        Play("call Ui_Bar.AddPhysicalPowerBtnOnClick\nwait 1\ncall Ui_Vit.VideoBtnOnClick\nwait 2");
        Assert.Equal(12, Player.Vit);
        Assert.Equal(1, GameDataManager.Instance.taskBase.TaskPlan[(int)TaskType.Strength]);
        // A second video at 12 is refused with the cap tip and leaves stamina unchanged, so 12 is
        // the ceiling here.
        Assert.Contains("tip(Clone)/Text: 体力已达上限", Play("call Ui_Vit.VideoBtnOnClick\nshow"));
        Assert.Equal(12, Player.Vit);

        // With stamina at 0, starting a level must show the shortage tip and leave the game screen
        // inactive.
        Player.Vit = 0;
        Assert.Contains("tip(Clone)/Text: 体力不足", Play("call Ui_Vit.CloseBtnOnClick\nwait 1\ncall Ui_Level.StartBtnOnclick\nshow"));
        Assert.False(UIManager.Instance.GetResUI("Ui_Game").gameObject.activeSelf);
    }

    [Fact]
    public void FortuneCatPaysOnceReadyAndMultipliesWhileTheDayAllows()
    {
        // An offline stamp five minutes old makes the cat's welfare button show 50 ready to
        // collect.
        StartWithSave(() => GameDataManager.Instance.offLineBase.offLinteTime = DateTime.Now.AddMinutes(-5));
        OpenCalendar();
        Assert.Contains("TodayTheWelfareBtnText: 50", Play("show"));
        // The single claim pays the 50 as gold and counts once toward the cat task and the cat
        // achievement; IsOperation turning false shows the payout is spent.
        string claimed = Play("call Ui_Level.FortuneCatBtn\nwait 1\ncall Ui_Level.HaploidBtnOnClick\nwait 1\nshow");
        Assert.Equal(50, Player.Gold);
        Assert.Contains("GoidText: 50", claimed);
        Assert.Equal(1, GameDataManager.Instance.taskBase.TaskPlan[(int)TaskType.Cat]);
        Assert.Equal(1, GameDataManager.Instance.achievenebtBase.AchievementDic["Cat"]);
        Assert.False(GameDataManager.Instance.offLineBase.IsOperation);

        StartWithSave(() => GameDataManager.Instance.offLineBase.offLinteTime = DateTime.Now.AddMinutes(-5));
        OpenCalendar();
        Play("call Ui_Level.FortuneCatBtn\nwait 1");
        // RandomMultiple is read after the cat opens so the expected multiplied payout can be
        // worked out, for example 50 + 50 × 3 = 200 when it is 3.
        int multiple = Field<int>(UIManager.Instance.GetResUI("Ui_Level"), "RandomMultiple");
        Play("call Ui_Level.MultiplicityOnClick\nwait 1");
        Assert.Equal(50 + 50 * multiple, Player.Gold);
        // One multiplied claim is expected to leave 5 uses of the daily multiplier.
        Assert.Equal(5, Player.mGetNum);

        StartWithSave(() =>
        {
            GameDataManager.Instance.offLineBase.offLinteTime = DateTime.Now.AddMinutes(-5);
            // With no multiplier uses left, the multiplied claim must not change gold; the returns
            // popup opens instead.
            Player.mGetNum = 0;
        });
        OpenCalendar();
        Play("call Ui_Level.FortuneCatBtn\nwait 1\ncall Ui_Level.MultiplicityOnClick\nwait 1");
        Assert.Equal(50 + 50 * multiple, Player.Gold);
        Assert.True(((Ui_Level)UIManager.Instance.GetResUI("Ui_Level")).mReturnsToReceive.activeSelf);

        // A last-login stamp one day back counts as a new day: the multiplier uses reset to 6 and
        // the days achievement reaches 1.
        StartWithSave(() => Player.offlineTime = DateTime.Now.AddDays(-1));
        OpenCalendar();
        Assert.Equal(6, Player.mGetNum);
        Assert.Equal(1, GameDataManager.Instance.achievenebtBase.AchievementDic["Days"]);
    }

    [Fact]
    public void DailyTasksAreClaimedRefreshedAndRolledOnANewDay()
    {
        StartGame();
        OpenCalendar();
        int target = GameDataManager.Instance.taskBase.TaskEnd[(int)TaskType.Level];
        // TaskEnd holds each task's target, so adding exactly that amount completes the level task
        // before the welfare panel opens.
        Play("call GameManager.TaskPlanAdd Level " + target + "\ncall Ui_Level.TodayTheWelfareBtnOnClick\nwait 1");
        // The reward is read from the first task row's private data so the test does not depend on
        // the configured amount.
        int reward = Field<Tool.Database.TaskData>(Object.FindObjectsOfType<TaskItem>()[0], "taskDate").RewardNum;
        string claimed = Play("call TaskItem[0].CleamBtnOnClick\nwait 1\nshow");
        Assert.Equal(reward, Player.Gold);
        Assert.Contains("TaskItem/AfterReceiving", claimed);
        Assert.True(GameDataManager.Instance.taskBase.getPlan[(int)TaskType.Level]);
        Assert.Equal(1, GameDataManager.Instance.taskBase.TaskPlan[(int)TaskType.Task]);

        // Two refreshes leave 1 of 3, and two more leave TaskNum at 0, not below it.
        Assert.Contains("TipNumText: 1/3", Play("call Ui_Task.RefreshBtnOnclick\ncall Ui_Task.RefreshBtnOnclick\nshow"));
        Play("call Ui_Task.RefreshBtnOnclick\ncall Ui_Task.RefreshBtnOnclick");
        Assert.Equal(0, GameDataManager.Instance.taskBase.TaskNum);

        // A task stamp from yesterday makes the reload roll the day: the stamp moves to today and
        // every task counter starts again at 0.
        StartWithSave(() => GameDataManager.Instance.taskBase.taskTime = DateTime.Now.AddDays(-1));
        Assert.Equal(DateTime.Now.Date, GameDataManager.Instance.taskBase.taskTime.Date);
        Assert.All(GameDataManager.Instance.taskBase.TaskPlan.Values, v => Assert.Equal(0, v));
        OpenCalendar();
        // The refresh allowance shows 3/3 again on the new day.
        Assert.Contains("TipNumText: 3/3", Play("call Ui_Level.TodayTheWelfareBtnOnClick\ncall Ui_Level.TodayTheWelfareBtnOnClick\nwait 1\nshow"));
    }

    [Fact]
    public void AchievementTiersAreClaimedUpToTheLast()
    {
        StartGame();
        OpenCalendar();
        // Adding 30 to the cat counter puts progress past several tiers at once. AchievementItem
        // (3) is that counter's row.
        Play("call GameManager.AchievementAdd Cat 30\ncall Ui_Level.YearbookBtnOnClick\nwait 1");
        Assert.Contains("AchievementItem (3)/tipNumText: 30/1", Play("show"));
        // Claiming the first tier pays 100 gold and moves the row to the next target, 30/5,
        // lighting a star. The 1.5 second waits let the claim animation finish.
        string next = Play("call AchievementItem[3].AwardBtnOnclick\nwait 1.5\nshow");
        Assert.Equal(100, Player.Gold);
        Assert.Contains("AchievementItem (3)/tipNumText: 30/5", next);
        Assert.Contains("AchievementItem (3)/panrts/star (1)", next);
        // Two more claims take the cat counter through its last tier, after which the row shows
        // its received state.
        Play("call AchievementItem[3].AwardBtnOnclick\nwait 1.5\ncall AchievementItem[3].AwardBtnOnclick\nwait 1.5");
        Assert.True(GameDataManager.Instance.achievenebtBase.IsWinAchievement["Cat"]);
        Assert.Contains("AchievementItem (3)/AfterReceiving", Play("show"));

        // Claiming row 4 counts one claim under "Darw" and brings the gold total to 800.
        Play("call AchievementItem[4].AwardBtnOnclick\nwait 1");
        Assert.Equal(1, GameDataManager.Instance.achievenebtBase.AchievementCountDic["Darw"]);
        Assert.Equal(800, Player.Gold);
    }

    [Fact]
    public void LuckyDrawPaysWeightedPrizesAndOpensTheChestAtFullProgress()
    {
        StartGame();
        OpenCalendar();
        Play("call Ui_Level.WishingWellBtnOnClick\nwait 1");
        // The paid draw is refused with a shortage tip while gold is 0.
        Assert.Contains("tip(Clone)/Text: 金币不足", Play("call Ui_Lottery.GoidChargeBtnOnClick\nshow"));

        // The free draw adds 20 to the chest progress, shown as 20/100.
        string prize = Play("call Ui_Lottery.freeOfChargeBtnOnClick\nwait 1.5\nshow");
        Assert.Contains("tipText: 20/100", prize);
        Tool.Database.DrawConfigData drawn = Field<Tool.Database.DrawConfigData>(UIManager.Instance.GetResUI("Ui_Lottery"), "configData");
        // The prize text names gold or stamina by AwardType (0 is gold) followed by the amount
        // from the drawn config row.
        Assert.Contains((drawn.AwardType == 0 ? "金币*" : "体力*") + drawn.AwardNumber, prize);
        Play("call Ui_Lottery.SureBtnOnClick\nwait 1");
        Assert.Equal(drawn.AwardType == 0 ? drawn.AwardNumber : 0, Player.Gold);
        // Confirming pays the prize into gold or stamina; stamina starts at 10 in a fresh game.
        Assert.Equal(drawn.AwardType == 0 ? 10 : 10 + drawn.AwardNumber, Player.Vit);

        Play("call Ui_Lottery.CloseBtnOnClick\nwait 1\ncall Ui_Level.WishingWellBtnOnClick\nwait 1");
        // The draw weights add every configured Probability, so maxNumProbability must equal that
        // sum.
        Assert.Equal(Tool.Database.ConfigDataManager.Instance.GetDatabase<Tool.Database.DrawConfigDatabase>().FindAll().Sum(d => d.Probability), Field<int>(UIManager.Instance.GetResUI("Ui_Lottery"), "maxNumProbability"));
        Player.Gold = 1000;
        for (int i = 0; i < 4; i++)
        {
            Play("call Ui_Lottery.GoidChargeBtnOnClick\nwait 1.5\ncall Ui_Lottery.SureBtnOnClick\nwait 1");
        }
        // Four paid draws at 20 each take progress from 20 to 100, which enables the chest button.
        Assert.Equal(100, Player.lotteryNum);
        Assert.True(((Ui_Lottery)UIManager.Instance.GetResUI("Ui_Lottery")).boxBtn.enabled);
        Assert.Contains("boxtip/panrt", Play("call Ui_Lottery.BoxbtnOnClick\nwait 2.5\nshow"));
        // Opening the chest resets the progress to 0.
        Assert.Equal(0, Player.lotteryNum);
    }

    [Fact]
    public void SignInPaysTodayOnceAndFollowsTheDays()
    {
        StartGame();
        OpenCalendar();
        // The first sign-in row opens the sign-in dialog.
        Play("call Ui_Level.TodayTheWelfareBtnOnClick\nwait 1\ncall SigleItem[0].TaskOnClick\nwait 1");
        Assert.NotNull(UIManager.Instance.GetResUI("Ui_SignIn"));
        int reward = Tool.Database.ConfigDataManager.Instance.GetDatabase<Tool.Database.SignDatabase>().FindAll()[0].Num;
        Play("call Ui_SignIn.GetBtnOnClick");
        Assert.Equal(reward, Player.Gold);
        // A second claim on the same day pays nothing, so gold stays at one reward.
        Play("wait 1.5\ncall Ui_SignIn.GetBtnOnClick\nwait 1.5");
        Assert.Equal(reward, Player.Gold);
        // MySingNoDay pays the reward again, doubling the gold total.
        Play("call Ui_Task.CloseBtnOnclick\nwait 1\ncall Ui_Level.TodayTheWelfareBtnOnClick\nwait 1\ncall Ui_SinglePanel.MySingNoDay");
        Assert.Equal(2 * reward, Player.Gold);

        // Last sign-in yesterday keeps the streak: the count is 1 and the next row shows the sign
        // label.
        StartWithSave(() => GameDataManager.Instance.singleBase.lastSingleInTime = DateTime.Now.AddDays(-1));
        OpenCalendar();
        Play("call Ui_Level.TodayTheWelfareBtnOnClick\nwait 1");
        Assert.Equal(1, GameDataManager.Instance.singleBase.SingleInCount);
        Assert.Contains("SigleItem (1)/dayText: 签到", Play("show"));

        // A two-day gap breaks the streak and the count returns to 0.
        StartWithSave(() => GameDataManager.Instance.singleBase.lastSingleInTime = DateTime.Now.AddDays(-2));
        OpenCalendar();
        Play("call Ui_Level.TodayTheWelfareBtnOnClick\nwait 1");
        Assert.Equal(0, GameDataManager.Instance.singleBase.SingleInCount);
    }
}
