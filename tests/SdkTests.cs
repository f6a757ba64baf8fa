using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SdkTests : GameTest
{
    [Fact]
    public void NativeHelperCallsAnswerThroughTheGamesListeners()
    {
        StartGame();
        string red = Play("call SDKManager.claimRedEnvelope 3 test\nwait 0.2\ncall RedEnvelopeManager.ClaimRedPacket\nwait 0.2\ncall RedEnvelopeManager.openRedEnvelope\nwait 0.2");
        // Claiming and opening an envelope report success through the claim listener and the open
        // listener.
        Assert.Contains("成功领取红包 isFirst", red);
        Assert.Contains("callback ClaimMultipleSuccess(True, ", red);
        bool? hasRe = null;
        // The listener is called directly to show that the first argument reaches its OnSuccess
        // delegate unchanged.
        new ClaimMultipleRedEnvelopeListener { OnSuccess = (has, amount, multiple, directOpen, remaining) => hasRe = has }.onSuccess(false, 0, 1, false, 0);
        Assert.False(hasRe);
        Assert.Contains("callback success(", red);
        string twice = Play("call RedEnvelopeManager.ClaimRedPacket\nwait 0.2\ncall RedEnvelopeManager.openRedEnvelopedouble\nwait 0.2\ncall RedEnvelopeManager.openRedEnvelope\nwait 0.2");
        // After a double open, the next plain open reports failure.
        Assert.Contains("打开双倍红包成功", twice);
        Assert.Contains("callback failue()", twice);

        string withdrawal = Play("call SDKManager.applyForWithdrawal 张三 13800000000 a@b.c 100\nwait 0.2\ncall SDKManager.getAllWithdrawalRecords\nwait 0.2");
        // The withdrawal request fails and the record list comes back empty.
        Assert.Contains("ApplyForWithdrawalListener.onFailure", withdrawal);
        Assert.Contains("记录数据----[]", withdrawal);

        string rewards = Play("call SDKManager.GetSign\nwait 0.2\ncall SDKManager.GetAchievement Coins\nwait 0.2\ncall SDKManager.ToCompleteThetask daily\nwait 0.2\ncall SDKManager.requestLoginWechat\nwait 0.2\ncall SDKManager.shareToMoments\nwait 1.2");
        Assert.Contains("callback actionSuccer(", rewards);
        Assert.Contains("成就完成成功", rewards);
        Assert.Contains("callback Success(", rewards);
        Assert.Contains("微信登陆成功", rewards);
        Assert.Contains("callback start()", rewards);
        Assert.Contains("callback success()", rewards);

        // The event log prints the event id followed by its label.
        Assert.Contains("eventid:open    label1", Play("call SDKManager.OnEvent open 1"));
        GameDataManager.Instance.playerDate.mIsGameVibrator = false;
        Assert.DoesNotContain("SetVibrator", Play("call SDKManager.Vibrate 40"));
    }

    [Fact]
    public void AdsAnswerThroughTheirListeners()
    {
        StartGame();
        Assert.Contains("callback succer()", Play("call SDKManager.showVideo\nwait 1.5"));
        // Closing a video before it ends reports failure and no success.
        string closed = Play("call SDKManager.showVideo\nwait 0.1\ncall ATRewardedVideo.closeAd\nwait 0.2");
        Assert.Contains("callback fail()", closed);
        Assert.DoesNotContain("callback succer()", closed);
        Assert.Contains("callback succer()", Play("call SDKManager.showVideo\nwait 1.5"));

        Assert.Contains("onInterstitialAdShow", Play("call SDKManager.showInterstitialAd\nwait 1.5"));
        Assert.Contains("onInterstitialAdShow", Play("call SDKManager.showInterstitialAd\nwait 1.5"));
        // With IsCleanVideo off, an interstitial no longer reports its interstitial flag.
        SDKManager.Instance.IsCleanVideo = false;
        Assert.DoesNotContain("IsInterstitial", Play("call SDKManager.showInterstitialAd\nwait 1.5"));

        Assert.Contains("onAdImpressed", Play("call SDKManager.showNative 400\nwait 0.2"));
        AnyThinkAds.Api.ATNativeConfig native = AnyThinkAds.Demo.ATManager.anyThinkNativeAdView.config;
        // The native ad's main image takes the full width of its parent.
        Assert.Equal(native.parentProperty.width, native.mainImageProperty.width);
        // Cleaning the view loads the native ad again.
        Assert.Contains("onAdLoaded", Play("call SDKManager.cleanView YOUR_NATIVE_PLACEMENT_ID\nwait 0.2"));
    }

    [Fact]
    public void RedEnvelopeProbabilityFollowsTheLoginLists()
    {
        StartGame();
        RedEnvelopeManager red = RedEnvelopeManager.Instance;
        // The first list holds the default odds, and a non-first login call is expected false and
        // moves the count to 1.
        Assert.Equal(new List<int> { 100, 60, 40, 30 }, red.p1List);
        Assert.False(red.Probability(false));
        Assert.Equal(1, red.ProbabilityCount);

        // With only the second entry at 100, the next call wins and the following one loses; the
        // tip records the failed 0 odds.
        red.p1List = new List<int> { 0, 100, 0, 0 };
        Assert.True(red.Probability(true));
        Assert.False(red.Probability(true));
        Assert.StartsWith("第一套逻辑：False=概率:0", red.tipNamel);
        // Raising the fourth entry to 100 makes the later calls win.
        red.p1List[3] = 100;
        Assert.True(red.Probability(true));
        Assert.True(red.Probability(true));

        // Clearing IsCleamRed switches to the second list. From count 7, the first call is
        // expected false and the next two true, the list's last entry being 100.
        red.IsCleamRed = false;
        red.p2list = new List<int> { 0, 0, 0, 0, 0, 0, 0, 0, 100 };
        red.ProbabilityCount = 7;
        Assert.False(red.Probability(true));
        Assert.True(red.Probability(true));
        Assert.True(red.Probability(true));
        Assert.StartsWith("第二套逻辑：True=概率:100", red.tipNamel);
        // IsRedPack is expected false at 0 and true at 100.
        Assert.False(red.IsRedPack(0));
        Assert.True(red.IsRedPack(100));
    }

    [Fact]
    public void SceneScriptsDragWalkAndReload()
    {
        StartGame();
        Transform camera = Object.FindObjectOfType<SceneDrag>().transform;
        Play("drag 1 0 0.1");
        // The drag commands move the camera. It ends clamped at -2.29 and 2.29 on x, with z at -5.
        Assert.Equal(0f, camera.position.x);
        Play("drag 0.1 0 1");
        Assert.Equal(-5f, camera.position.z);
        Assert.InRange(camera.position.x, -2.29f, -0.1f);
        Play("drag 2 0 1");
        Assert.Equal(new Vector3(-2.29f, 0, -5), camera.position);
        Play("drag -3 0 2");
        Assert.Equal(new Vector3(2.29f, 0, -5), camera.position);

        MoveTest agent = Object.FindObjectOfType<MoveTest>();
        Assert.True(agent.reachedEndOfPath);
        // Pressing R reloads the scene: the old agent is destroyed, a new one starts at the origin
        // and the camera is back at x 0.
        Play("key R\nwait 0.1");
        Assert.True(agent == null);
        agent = Object.FindObjectOfType<MoveTest>();
        Assert.Equal(Vector3.zero, agent.transform.position);
        Assert.Equal(0f, Object.FindObjectOfType<SceneDrag>().transform.position.x);
        Play("wait 1");
        // After one second the agent has moved between 1.5 and 2.1 units, and after four more it
        // reaches its target within one unit.
        Assert.InRange(agent.transform.position.magnitude, 1.5f, 2.1f);
        Play("wait 4");
        Assert.True(agent.reachedEndOfPath);
        Assert.True(Vector3.Distance(agent.transform.position, agent.targetPosition.position) < 1f);
        Assert.True(AppStart.Instance != null);
        Play("call GameManager.GoidAdd 10\nwait 1");

        string load = Play("call CSceneManager.Init\nwait 5");
        // Initializing the scene loader reports 10% as its first loading progress.
        Assert.Equal("10%", System.Text.RegularExpressions.Regex.Match(load, "场景加载进度：(\\d+%)").Groups[1].Value);
    }

    [Fact]
    public void InputValidatorsShapeTheTypedText()
    {
        StartGame();
        // The digit validator keeps only digits; the phone validator formats ten digits and drops
        // the letter.
        Assert.Contains("\"12\"", Play("type TMP_DigitValidator a1b2"));
        Assert.Contains("\"(555) 123-4567\"", Play("type TMP_PhoneNumberValidator 5551234567"));
        Assert.Contains("\"(555) 1\"", Play("type TMP_PhoneNumberValidator 555x1"));
    }

    [Fact]
    public void JsonManagerReadsTheAmountData()
    {
        StartGame();
        Play("call JsonManager.SetJson");
        AmountDate amount = JsonManager.Instance.useAmountDate.amountDates[0];
        Assert.Equal(20000, amount.amount);
        Assert.Equal("新人首包", amount.description);
        // A second load still leaves two amount entries.
        Play("call JsonManager.SetJson");
        Assert.Equal(2, JsonManager.Instance.useAmountDate.amountDates.Count);
    }

    [Fact]
    public void PlainPanelsOpenAndClose()
    {
        StartGame();
        Play("call Ui_Start.OnStartOnclick\nwait 1");
        foreach (string panel in new[] { "Ui_Double", "Ui_Double1", "Ui_RedSign" })
        {
            Play("call UIManager.OpenUI<" + panel + ">\nwait 0.5");
            Assert.NotNull(UIManager.Instance.GetResUI(panel));
            // Closing with START removes each opened panel.
            Play("call UIManager.CloseUI START\nwait 0.1");
            Assert.Null(UIManager.Instance.GetResUI(panel));
        }
        Play("call UIManager.OpenUI<Ui_luckRed1>\nwait 0.5\ncall Ui_luckRed1.CloseBtn\nwait 0.1");
        Assert.Null(UIManager.Instance.GetResUI("Ui_luckRed1"));
    }
}
