/*
 * Plays the screens around levels: the challenge mode with its cards and clock, the rank tabs and
 * their scrolled rows, the settings toggles and their saved effect, and the wallet with its
 * withdrawal records and red-envelope days. Each test opens a screen from the calendar with
 * console calls, then checks the printed screen, private fields read by reflection, and the
 * player's records.
 */
using System;
using System.Linq;
using Xunit;
using Object = UnityEngine.Object;

public class ScreenTests : GameTest
{
    [Fact]
    public void ChallengeSpendsCardsAndEndsOnAWrongAnswerOrTheClock()
    {
        StartGame();
        OpenCalendar();
        // The challenge screen starts with 10 challenge cards.
        Assert.Contains("tipText: x1，现有10个", Play("call Ui_Level.ChallengeBtnOnClick\nwait 1\nshow"));
        Play("call Ui_Challenge.GetCardBtnOnClick\ncall Ui_Challenge.SureBtn\nwait 1");
        // Getting a card and confirming gives one resurrection card.
        Assert.Equal(1, Player.ResurrectionCard);

        Assert.Contains("mlevelName: 第1题", Play("call Ui_Challenge.StartBtnOnClick\nwait 1\nshow"));
        // Starting costs one challenge card, 10 to 9.
        Assert.Equal(9, Player.ChallengeCard);
        UIBase challenge = UIManager.Instance.GetResUI("UI_GameChallenge");
        Answer(true, challenge);
        Assert.Contains("mlevelName: 第2题", Play("show"));
        // One wrong answer ends the run with 1 right, showing the end dialog.
        Answer(false, challenge);
        Assert.Contains("TopicNumText: 您已答对1道题", Play("show"));

        // Resurrecting spends the card and resumes the same run.
        Play("call Ui_EndChallenge.ResurgrnceOnClick\nwait 1");
        Assert.Equal(0, Player.ResurrectionCard);
        Assert.True(((UI_GameChallenge)challenge).IsStart);
        // Without answers, the run's clock ends it again within 25 seconds.
        Play("wait 25");
        Assert.NotNull(UIManager.Instance.GetResUI("Ui_EndChallenge"));

        Play("call Ui_EndChallenge.QuitBtnOnClick\nwait 1");
        Assert.False(challenge.gameObject.activeSelf);
        Assert.True(UIManager.Instance.GetResUI("Ui_Level").gameObject.activeSelf);

        Player.ChallengeCard = 0;
        // With no challenge cards, starting shows the shortage tip.
        Assert.Contains("tip(Clone)/Text: 挑战卷不足", Play("call Ui_Level.ChallengeBtnOnClick\nwait 1\ncall Ui_Challenge.StartBtnOnClick\nshow"));
    }

    [Fact]
    public void RankShowsThePlayerAndFillsEachTabsRows()
    {
        StartGame();
        OpenCalendar();
        string rank = Play("call Ui_Level.RankBtnOnClick\nwait 1\ncall Ui_Rank.OnValueChanged Gold\nwait 1\nshow");
        Assert.Contains("NameText: 玩家", rank);
        Assert.Contains("tipText: 第1关", rank);
        // The player's own row shows level 1 and rank 45.
        Assert.Contains("rankingText: 45", rank);
        Assert.DoesNotContain("levelView/", rank);
        // The top three rows show rank images, and the fourth shows the number 4.
        Assert.Contains("goidView/scrollRect/gridRect/item0/RankImage: [ui_icon_paihang_1]", rank);
        Assert.Contains("goidView/scrollRect/gridRect/item2/RankImage: [ui_icon_paihang_3]", rank);
        Assert.Contains("goidView/scrollRect/gridRect/item3/RankText: 4", rank);

        string level = Play("call Ui_Rank.OnValueChanged Level\nwait 1\nshow");
        // Switching to the level tab hides the gold list and builds 5 rows.
        Assert.DoesNotContain("goidView/", level);
        Assert.Equal(5, Object.FindObjectsOfType<RankItem>().Length);

        LuckyDraw list = Object.FindObjectOfType<LuckyDraw>();
        // Moving the grid and raising the scroll event makes the list reposition its rows; each
        // row must sit 200 units above the previous one.
        list.gridRect.anchoredPosition = new UnityEngine.Vector2(-497, 250);
        list.scrollRect.onValueChanged.Invoke(new UnityEngine.Vector2(0, 0));
        float[] rows = Object.FindObjectsOfType<RankItem>().Select(r => r.GetComponent<UnityEngine.RectTransform>().anchoredPosition.y).OrderBy(y => y).ToArray();
        Assert.All(rows.Zip(rows.Skip(1)), pair => Assert.Equal(200f, pair.Second - pair.First));
    }

    [Fact]
    public void SettingsFlipSaveAndTakeEffect()
    {
        StartGame();
        OpenCalendar();
        Play("call Ui_Level.SetBtnOnClick\nwait 1");
        string off = Play("call Ui_Set.musicOnclick\ncall Ui_Set.audioOnclick\ncall Ui_Set.vibratorOnclick\nshow");
        // Turning music off stops the background track, and each icon switches to its off image.
        Assert.Contains("[audio] stop BgMusic", off);
        Assert.Contains("musicImage: [music]", off);
        Assert.Contains("audioImage: [audio]", off);
        Assert.Contains("vibratorImage: [vibrator]", off);
        // With sound and vibration off, playing a sound and vibrating print nothing.
        Assert.DoesNotContain("[audio] play", Play("call GameSoundManager.PlaySound Win"));
        Assert.DoesNotContain("SetVibrator", Play("call SDKManager.Vibrate 50\ncall GameManager.BttonOnclick"));

        StartGame();
        // After a reload, the three switches stay off and the start does not play background
        // music.
        Assert.False(Player.mIsGameBGMOpen || Player.mIsGameSoundOpen || Player.mIsGameVibrator);
        Assert.DoesNotContain("play BgMusic", Log);
        OpenCalendar();
        // Turning sound and vibration back on makes both take effect again.
        string on = Play("call Ui_Level.SetBtnOnClick\nwait 1\ncall Ui_Set.audioOnclick\ncall Ui_Set.vibratorOnclick\nshow");
        Assert.Contains("audioImage: [audio1]", on);
        Assert.Contains("[audio] play Win", Play("call GameSoundManager.PlaySound Win"));
        Assert.Contains("SetVibrator(50)", Play("call SDKManager.Vibrate 50"));
    }

    [Fact]
    public void WalletShowsGoldRecordsAndTheRedEnvelopeDays()
    {
        // One saved withdrawal record of +0.30 is added before the reload.
        StartWithSave(() => GameDataManager.Instance.useRedBase.tixianList.Add(new TiXianDate { TimeName = "2026年12月1日10:00", GoidName = "+0.30" }));
        OpenCalendar();
        Play("call DayItem[2].OnClick\ncall Ui_Level.StartBtnOnclick\nwait 1\ncall Ui_Game.CloseBtnOnClick\nwait 1\ncall Ui_GameTip.ReturnOnclick\nwait 1");
        // Playing and leaving a level must not add a withdrawal record.
        Assert.Single(GameDataManager.Instance.useRedBase.tixianList);
        Player.Gold = 2500;
        string wallet = Play("call Ui_Bar.GoidBtnOnClick\nwait 1\nshow");
        Assert.Contains("Ui_EnterTiXian/UIPanrt/GoidText: 2500", wallet);
        // The wallet shows 2500 gold as 2.5 in red-envelope money, one per thousand gold.
        Assert.Contains("RedText: 2.5", wallet);

        Play("call Ui_EnterTiXian.redBtnOnClick\ncall Ui_EnterTiXian.redBtnOnClick\nwait 1");
        // The record list must show the saved withdrawal exactly once, even after the button is
        // pressed twice.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Play("call Ui_tixian.RecordBtnOnClick\nshow"), "tixianItem\\(Clone\\)/goidText: \\+0.30"));
        Assert.DoesNotContain("tixianItem", Play("call Ui_tixian.recordCloseBtnOnClick\nshow"));
        // The three event handlers set the withdrawal amount, the red amount and the platform
        // choice, which are read back below.
        Play("call Ui_tixian.GoidPanrtEvent 0.5\ncall Ui_tixian.GoidPanrtEvent1 5000\ncall Ui_tixian.pingTaiEvent false");
        UIBase tixian = UIManager.Instance.GetResUI("Ui_tixian");
        Assert.Equal(0.5f, Field<float>(tixian, "goidNum"));
        Assert.Equal(5000f, Field<float>(tixian, "redNum"));
        Assert.False(Field<bool>(tixian, "isWeiXin"));

        // Inserting an earlier day at the front gives the day list a second entry besides today.
        GameDataManager.Instance.useRedBase.useReadBaseList.Insert(0, new RedBase { dateName = "2026-01-01", redDateList = new System.Collections.Generic.List<RedDate>() });
        string days = Play("call Ui_tixian.CloseBtnOnClick\nwait 1\ncall RedEnvelopeManager.AddRedDate 12:00 闯关红包 +0.16\ncall Ui_EnterTiXian.moneyBtnOnClick\ncall Ui_EnterTiXian.moneyBtnOnClick\nwait 1\nshow");
        // Today's heading must appear exactly once, next to the inserted day and the new level red
        // envelope.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(days, "dayText: 今天"));
        Assert.Contains("dayText: 2026-01-01", days);
        Assert.Contains("ShowRedItem(Clone)/tipText: 闯关红包", days);
    }
}
