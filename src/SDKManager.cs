/*
 * Connects the Unity game to an Android Java helper object and to the AnyThink ad SDK. The helper
 * handles analytics events, level tracking, vibration, red-envelope rewards, withdrawals, sign-in,
 * achievements, missions and WeChat login and sharing. The AnyThink SDK serves native,
 * rewarded-video, interstitial and banner ads. The SDKManager singleton gets the helper in Awake,
 * and Init then logs in and starts the first ad loads. Most red-envelope calls run CheckLogin
 * first and then pass an AndroidJavaProxy listener to Java. Java calls that listener back by
 * method name, and it hands the results to caller-supplied actions or to RedEnvelopeManager.
 */
using AnyThinkAds.Api;
using AnyThinkAds.Demo;
using pk;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Other code reaches it as UnitySingleton&lt;SDKManager&gt;.Instance, and the listener classes
/// below use that same path to set isLoginSuccess and to start a new video load.
/// </summary>
[Serializable]
public class SDKManager : UnitySingleton<SDKManager>
{
    /// <summary>
    /// Handle to the Java helper class. Its static getInstance supplies mRedEnvelopeHelper.
    /// </summary>
    private AndroidJavaClass jc;
    /// <summary>
    /// The Java singleton that receives every helper call in this class. It is set in Awake before
    /// Init, and any method used earlier would throw on null.
    /// </summary>
    private AndroidJavaObject mRedEnvelopeHelper;
    private string UnityPlayerActivity = "com.elnoro.numgame.UnityPlayerActivity";
    [Header("是否打印debug")]
    public bool debug = true;
    private string topOnAppid = "YOUR_TOPON_APP_ID";
    private string topOnAppKey = "YOUR_TOPON_APP_KEY";

    /// <summary>
    /// Placement used by showNative and IsBackNative. Init loads it through initVideo.
    /// </summary>
    [Header("原生黑屏广告id")]
    private string mPlacementId_native_back = "YOUR_NATIVE_PLACEMENT_ID";
    private string mPlacementId_rewardvideo_all = "YOUR_REWARDED_VIDEO_PLACEMENT_ID";
    private string mPlacementId_interstitial_all = "YOUR_INTERSTITIAL_PLACEMENT_ID";
    private string mPlacementId_banner_all = "YOUR_BANNER_PLACEMENT_ID";
    
    /// <summary>
    /// The value set here only lasts until Init, which overwrites it with the helper's IsClean
    /// result. showInterstitialAd does nothing while it is false.
    /// </summary>
    [Header("测试专用,不让他出广告 true出广告 false不出广告")]
    public bool IsCleanVideo = false;
    /// <summary>
    /// Ad listeners are created lazily by their load methods and registered with the SDK only once.
    /// Later loads reuse the same instance, so its state is shared by every show.
    /// </summary>
    public ATNativeCallbackListener callbackListenerNative;
    public ATCallbackListener callbackListener;
    public InterstitalCallback callback;
    public BannerCallback bannerCallback;




    protected override void Awake()
    {
        // Both Java handles must exist before Init, because every step of Init except initRed
        // calls into mRedEnvelopeHelper or the ad SDK.
        jc = new AndroidJavaClass("com.elnoro.numgame.RedEnvelopeHelper");
        mRedEnvelopeHelper = jc.CallStatic<AndroidJavaObject>("getInstance");
        Init();
        // The flag is applied after Init, so messages logged during Init are not governed by it.
        Debug.unityLogger.logEnabled = debug;
    }
    /// <summary>
    /// Order: the login request goes out first, the ad SDK is then initialised and loaded, and last
    /// the helper is asked for IsClean. This call runs again at startup only through Awake.
    /// </summary>
    public void Init()
    {
        initRed();
        Login();
        initVideo();
        // Queried after the ad loads have started, so the loads in initVideo happen whatever this
        // returns. Only the interstitial show is gated by it.
        IsCleanVideo= mRedEnvelopeHelper.Call<bool>("IsClean");
    }




    /// <summary>
    /// Static, so listener constructors can build Java interface names from it without an
    /// SDKManager instance.
    /// </summary>
    public static string packageName = "com.elnoro.numgame";

    /// <summary>
    /// Lets callers tell the native placement used by showNative apart from any other id handed to
    /// loadNative or cleanView.
    /// </summary>
    public bool IsBackNative(string nativeId)
    {
        if (nativeId == mPlacementId_native_back) { return true; }
        return false;
    }



    /// <summary>
    /// Forwards the event to the helper, then logs it. The two-argument overload does the same with
    /// a label.
    /// </summary>
    public void OnEvent(string evemtId)
    {
        mRedEnvelopeHelper.Call("OnEvent", evemtId);
        Debug.Log("eventid:" + evemtId);
    }
    public void OnEvent(string evemtId, string label)
    {
        mRedEnvelopeHelper.Call("OnEvent", evemtId, label);
        Debug.Log("eventid:" + evemtId + "    label" + label);
    }
    /// <summary>
    /// startLevel, finishLevel and failLevel only pass the level string through to the helper of
    /// the same name. Only startLevel also logs it.
    /// </summary>
    public void startLevel(string level)
    {
        mRedEnvelopeHelper.Call("startLevel", level);
        Debug.Log("startLevel:" + level);
    }
    public void finishLevel(string level)
    {
        mRedEnvelopeHelper.Call("finishLevel", level);
    }
    public void failLevel(string level)
    {
        mRedEnvelopeHelper.Call("failLevel", level);
    }


    #region 视屏广告

    /// <summary>
    /// initSDK must run before any load. The native, interstitial, rewarded and banner loads are
    /// then requested in turn, and the top banner show is requested right after its load.
    /// </summary>
    void initVideo()
    {
        ATSDKAPI.initSDK(topOnAppid, topOnAppKey);
        loadNative(mPlacementId_native_back);
        loadInterstitialAd();
        loadVideo();
        // Height 0 is passed through as the ATSize height, with the full screen width.
        loadBannerAd(0);
        ShowBannerUp();
    }

    /// <summary>
    /// 加载信息流广告
    /// </summary>
    /// <param name="mPlacementId_nativeId"></param>
    public void loadNative(string mPlacementId_nativeId, Action onLoaded = null, Action<String, String> onLoadFail = null)
    {
        // The listener is registered only once. Later calls for any placement reuse it.
        if (callbackListenerNative == null)
        {
            callbackListenerNative = new ATNativeCallbackListener();
            ATNativeAd.Instance.setListener(callbackListenerNative);
        }
        // The same dictionary goes both to setLocalExtra and to loadNativeAd for the given
        // placement.
        Dictionary<string, string> localInfo = new Dictionary<string, string>();
        localInfo.Add("gdtadtype", "3");
        localInfo.Add("gdtad_width", "-1");
        localInfo.Add("gdtad_height", "-1");
        // Uses the same size formula as showNative, so the requested image size matches the
        // rendered one. Example: with a screen 1080 wide, w = 1008 and h = 1008*9/16 + 150 = 567 +
        // 150 = 717 (integer division). Change both places together.
        int w = Screen.width - 72;
        int h = w * 9 / 16 + 150;
        localInfo.Add("tt_image_width", "" + w);
        localInfo.Add("tt_image_height", "" + h);

        ATNativeAd.Instance.setLocalExtra(mPlacementId_nativeId, localInfo);
        ATNativeAd.Instance.loadNativeAd(mPlacementId_nativeId, localInfo);
    }

    /// <summary>
    /// Always renders the mPlacementId_native_back placement, whatever was loaded. rooty, when
    /// positive, places the ad 60 above a point measured up from the bottom.
    /// </summary>
    public void showNative(int rooty = 0)
    {
        //native ad config , recommend using dp size.
        ATNativeConfig atNativeConfig = new ATNativeConfig();
        //ad title layout setting
        //cord x, cord y, width, heighh, background color( rrggbbaa), text color( rrggbbaa), font size, text bold
        string backgroundColor = "#00000000";
        string fontColor = "#ffffff";
       
        int fontSize = 36;
        // Example with a screen 1920 high: rooty 400 gives y = 1920 - 400 + 60 = 1580, and rooty 0
        // gives y = 960, the middle of the screen.
        int h = rooty > 0 ? Screen.height - rooty + 60 : Screen.height / 2;
        int w = Screen.width - 72;
        int imgHeight = w * 9 / 16 + 150;
        // The x value is fontSize (36), which is half of the 72 taken off the width, so the parent
        // view leaves 36 on each side. fontSize itself is not passed as the text size, which is
        // 17.
        atNativeConfig.parentProperty = new ATNativeItemProperty(x: fontSize, y: h, width: w, height: imgHeight,
                    backgroundColor: backgroundColor, fontColor: fontColor, fontSize: 17, fontBold: true);
        //ad image layout setting
        //cord x, cord y, width, heighh, background color( rrggbbaa), text color( rrggbbaa), font size, text bold
        atNativeConfig.mainImageProperty = new ATNativeItemProperty(x: 0, y: 0, width: w, height: imgHeight, backgroundColor: backgroundColor,
                                                fontColor: fontColor, fontSize: 17, fontBold: true);

        ATNativeAdView atNativeAdView = new ATNativeAdView(atNativeConfig);
        // Stored so that cleanView can later remove this same view.
        ATManager.anyThinkNativeAdView = atNativeAdView;
        ATNativeAd.Instance.renderAdToScene(mPlacementId_native_back, atNativeAdView);
    }

    /// <summary>
    /// Removes the view saved by the last showNative, then reloads the placement only when no ad is
    /// already ready for it, so the next show has content.
    /// </summary>
    public void cleanView(string id)
    {
        Debug.Log("清除" + id);
        ATNativeAd.Instance.cleanAdView(id, ATManager.anyThinkNativeAdView);
        if (!ATNativeAd.Instance.hasAdReady(id))
        {
            loadNative(id);
        }
    }


    /// <summary>
    /// The rewarded listener is created and registered on the first call only. Every call after
    /// that just requests another load of the single rewarded placement.
    /// </summary>
    public void loadVideo()
    {

        if (callbackListener == null)
        {
            callbackListener = new ATCallbackListener();
            Debug.Log("Developer init video....unitid:" + mPlacementId_rewardvideo_all);
            ATRewardedVideo.Instance.setListener(callbackListener);
        }
        Dictionary<string, string> localInfo = new Dictionary<string, string>();
        ATRewardedVideo.Instance.loadVideoAd(mPlacementId_rewardvideo_all, localInfo);
    }
    /// <summary>
    /// The three actions are written onto the one shared listener, so a second call before the
    /// first ad closes replaces the first caller's actions. The listener exists only after
    /// loadVideo has run, which Init does through initVideo.
    /// </summary>
    public void showVideo(Action succer, Action fail, Action start)
    {
        callbackListener.videoSuccerCallBack = succer;
        callbackListener.videoFailCallBack = fail;
        callbackListener.videoSuccerStartCallBack = start;
        if (ATRewardedVideo.Instance.hasAdReady(mPlacementId_rewardvideo_all))
        {
            ATRewardedVideo.Instance.showAd(mPlacementId_rewardvideo_all);
        }
        else
        {
            // When no ad is ready this only starts a load and shows nothing. The actions set above
            // stay stored until a later close uses them or another call overwrites them.
            loadVideo();
        }
    }

    /// <summary>
    /// Registers the interstitial listener once, then requests a load for the single interstitial
    /// placement.
    /// </summary>
    public void loadInterstitialAd()
    {
        if (callback == null)
        {
            callback = new InterstitalCallback();
            ATInterstitialAd.Instance.setListener(callback);
        }
        Dictionary<string, string> localInfo = new Dictionary<string, string>();
        ATInterstitialAd.Instance.loadInterstitialAd(mPlacementId_interstitial_all, localInfo);
    }
    /// <summary>
    /// Shows only when three checks pass in order: IsCleanVideo, an ad is ready, and the helper's
    /// IsInterstitial returns true. A missing ad triggers a load, but a helper refusal does
    /// nothing.
    /// </summary>
    public void showInterstitialAd()
    {
        if (IsCleanVideo)
        {
            if (GetIsInterstitial())
            {
                bool isshow = mRedEnvelopeHelper.Call<bool>("IsInterstitial");
                Debug.Log("isshow:" + isshow);
                if (isshow)
                {
                    Debug.Log("开始播放插页");
                    ATInterstitialAd.Instance.showInterstitialAd(mPlacementId_interstitial_all);
                    Debug.Log("开始播放插页1111");
                }
                
            }
            else
            {
                loadInterstitialAd();
            }
        }
    }

    public bool GetIsInterstitial()
    {
        if (ATInterstitialAd.Instance.hasInterstitialAdReady(mPlacementId_interstitial_all))
        {
            return true;
        }
        return false;
    }




    /**
    * banner
    */
    public void loadBannerAd(int hight)
    {
        // Registers the banner listener once. Each call then builds a new size entry from the
        // current screen width and the given height.
        if (bannerCallback == null)
        {
            bannerCallback = new BannerCallback();
            ATBannerAd.Instance.setListener(bannerCallback);
        }
        Dictionary<string, object> localInfo = new Dictionary<string, object>();
        ATSize adSize = new ATSize(Screen.width, hight, true);
        localInfo.Add(ATBannerAdLoadingExtra.kATBannerAdLoadingExtraBannerAdSizeStruct, adSize);

        ATBannerAd.Instance.loadBannerAd(mPlacementId_banner_all, localInfo);
    }


    /// <summary>
    /// ShowBannerDown and ShowBannerUp differ only in the bottom or top position constant passed to
    /// the SDK.
    /// </summary>
    public void ShowBannerDown()
    {
        ATBannerAd.Instance.showBannerAd(mPlacementId_banner_all, ATBannerAdLoadingExtra.kATBannerAdShowingPisitionBottom);
    }
    public void ShowBannerUp()
    {
        ATBannerAd.Instance.showBannerAd(mPlacementId_banner_all, ATBannerAdLoadingExtra.kATBannerAdShowingPisitionTop);
    }
    public void showBannerAd()
    {
        // A fixed band the full screen width, 100 high at y = 70. isDP marks these values as
        // density-independent units.
        ATRect atRect = new ATRect(x: 0, y: 70,
                   width: Screen.width, height: 100, isDP: true);

        ATBannerAd.Instance.showBannerAd(mPlacementId_banner_all, atRect);
    }
    /**
    * remove banner
    */
    public void removeBannerAd()
    {
        // cleanBannerAd, hideBannerAd and the no-position showBannerAd in reshowBannerAd all act
        // on the single banner placement.
        ATBannerAd.Instance.cleanBannerAd(mPlacementId_banner_all);

    }



    /**
    * hide banner
    */
    public void hideBannerAd()
    {
        ATBannerAd.Instance.hideBannerAd(mPlacementId_banner_all);
    }
    /**
    * show banner
    */
    public void reshowBannerAd()
    {
        ATBannerAd.Instance.showBannerAd(mPlacementId_banner_all);
    }

    /// <summary>
    /// 震动
    /// </summary>
    /// <param name="ls"></param>
    public void Vibrate(long[] ls)
    {
        // This overload ignores the player's vibration setting and passes the pattern array
        // straight to the helper's SetVibrator.
        mRedEnvelopeHelper.Call("SetVibrator", ls);
    }
    /// <summary>
    /// 震动
    /// </summary>
    /// <param name="ls"></param>
    public void Vibrate(long ls)
    {
        // Returns without vibrating when the player has turned vibration off in GameDataManager's
        // saved data.
        if (!Singleton<GameDataManager>.Instance.playerDate.mIsGameVibrator) { return; }
        mRedEnvelopeHelper.Call("SetVibrator", ls);

    }






    #endregion


    #region 红包
    /// <summary>
    /// Only logs. CheckLogin still calls it before each retried login.
    /// </summary>
    void initRed()
    {
        Debug.Log(">红包初始化<");
    }


    public void Login()
    {
        // A new listener is passed on every login, with none of its actions set. A failure
        // therefore only clears isLoginSuccess.
        LoginListener loginListener = new LoginListener();
        mRedEnvelopeHelper.Call("login", loginListener);
        Debug.Log(" > 红包sdk登录 <");
    }


    /// <summary>
    /// Sends a new login request while isLoginSuccess is false. It does not check the result before
    /// the caller's own request goes out.
    /// </summary>
    private void CheckLogin()
    {
        if (!isLoginSuccess)
        {
            initRed();
            Login();
        }
    }



    /// <summary>
    /// Set true only at the end of LoginListener.onSuccess and false in onFailure. Until then,
    /// every CheckLogin sends a login again.
    /// </summary>
    public bool isLoginSuccess;

    /// <summary>
    /// 领取红包门槛，level指定第几天解锁（从1开始）
    /// </summary>
    /// <param name="level">达到关卡数</param>
    /// <param name="desc">描述说明</param>
    /// <param name="listener"></param>
    public void claimRedEnvelope(int level, string desc, ClaimRedEnvelopeListener listener, string placement = "")
    {
        // level and desc go to Java unchanged, and placement defaults to an empty string when the
        // caller gives none.
        CheckLogin();
        mRedEnvelopeHelper.Call("claimRedEnvelope", level, desc, listener, placement);
    }


    /// <summary>
    /// 领取多倍红包门槛 ,level指定第几次多倍红包（从1开始）
    /// </summary>
    /// <param name="level">达到关卡数</param>
    /// <param name="desc">描述说明</param>
    /// <param name="listener"></param>
    public void claimMultipleRedEnvelope(int level, string desc, ClaimMultipleRedEnvelopeListener listener, string placement = "")
    {
        CheckLogin();
        mRedEnvelopeHelper.Call("claimMultipleRedEnvelope", level, desc, listener, placement);
    }


    /// <summary>
    /// 打开红包
    /// </summary>
    /// <param name="listener"></param>
    public void openRedEnvelope(OpenRedEnvelopeListener listener, string placement = "")
    {
        CheckLogin();
        mRedEnvelopeHelper.Call("openRedEnvelope", listener, placement);
    }


    /// <summary>
    /// 打开双倍红包，仅限APP_START_UP类型
    /// </summary>
    /// <param name="listener"></param>
    public void openRedEnvelopedouble(AppDoubleRedEnvelopeListener listener, string placement = "")
    {
        CheckLogin();
        mRedEnvelopeHelper.Call("openRedEnvelopeDouble", listener, placement);
    }


    /// <summary>
    /// 领取提现
    /// </summary>
    /// <param name="name">姓名</param>
    /// <param name="phone">手机号</param>
    /// <param name="alipy">支付宝账号</param>
    /// <param name="num">金额,单位分</param>
    /// <param name="listener"></param>
    public void applyForWithdrawal(string name, string phone, string alipy, int num, ApplyForWithdrawalListener listener)
    {
        CheckLogin();
        mRedEnvelopeHelper.Call("applyForWithdrawal", name, phone, alipy, num, listener);
    }


    /// <summary>
    /// 获取所有提现记录
    /// </summary>
    /// <param name="listener"></param>
    public void getAllWithdrawalRecords(GetAllWithdrawalRecordsListener listener)
    {
        CheckLogin();
        mRedEnvelopeHelper.Call("getAllWithdrawalRecords", listener);
    }


    /// <summary>
    /// 获取订单号
    /// </summary>
    /// <returns></returns>
    public string getWithdrawalOrderId()
    {
        CheckLogin();
        AndroidJavaClass jc = new AndroidJavaClass("com.yoloogames.gaming.toolbox.RedEnvelopeWithdrawalRecord");
        return mRedEnvelopeHelper.Call<string>("getOrderId");
    }


    /// <summary>
    /// 获取提现金额
    /// </summary>
    /// <returns></returns>
    public int getWithdrawalAmount()
    {
        // Unlike getWithdrawalOrderId, this and getWithdrawalDate do not call CheckLogin before
        // asking the helper.
        AndroidJavaClass jc = new AndroidJavaClass("com.yoloogames.gaming.toolbox.RedEnvelopeWithdrawalRecord");
        return mRedEnvelopeHelper.Call<int>("getAmount");
    }


    /// <summary>
    /// 获取提现记录的时间
    /// </summary>
    /// <returns></returns>
    public string getWithdrawalDate()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.yoloogames.gaming.toolbox.RedEnvelopeWithdrawalRecord");
        return mRedEnvelopeHelper.Call<string>("getTimestamp");
    }


    /// <summary>
    /// 获取账户余额
    /// </summary>
    /// <returns></returns>
    public float getAccountBalance()
    {
         // The helper returns an int in fen, divided here into yuan as a float. Example: 1234
         // becomes 12.34.
         return mRedEnvelopeHelper.Call<int>("getAccountBalance") / 100f;
    }


    /// <summary>
    /// 是否有红包可领 ，该方法可检查红包是否满足领取条件(玩游戏时长)
    /// </summary>
    /// <returns></returns>
    public bool hasUnopenedRedEnvelope(string placement = "")
    {
        CheckLogin();
        // Logged on every call, so polling this method fills the log when debug is on.
        bool hasUnopened = mRedEnvelopeHelper.Call<bool>("hasUnopenedRedEnvelope", placement);
        Debug.Log(string.Format("> 红包 < 远程获取 hasUnopened ={0}", hasUnopened));
        return hasUnopened;
    }


    /// <summary>
    /// 领取红包是否开启
    /// </summary>
    /// <returns></returns>
    public bool isEnabled(string placement = "")
    {
        CheckLogin();
        return mRedEnvelopeHelper.Call<bool>("isEnabled", placement);
    }

    /// <summary>
    /// 查询红包种类(多倍,普通,定时...)
    /// </summary>
    /// <returns></returns>
    private AndroidJavaObject GetAndroidRedEnvelopeType(RedEnvelopeType redEnvelopeType = RedEnvelopeType.InGaming)
    {
        // The enum is cast to int, so Java receives only RedEnvelopeType's numeric value. Its
        // numbering must match what the helper expects.
        return mRedEnvelopeHelper.Call<AndroidJavaObject>("getRedEnvelopeType", (int)redEnvelopeType);
    }


    /// <summary>
    /// 获取签到
    /// </summary>
    /// <returns></returns>
    public void GetSign(Action<int, int> actionSuccer, Action actionFailure = null)
    {
        // The caller's actions ride on a new listener built for each call. Success has no null
        // check in onSigninSuccess, so actionSuccer must not be null.
        SigninListener signinListener = new SigninListener();
        signinListener.Success = actionSuccer;
        signinListener.Failure = actionFailure;
        mRedEnvelopeHelper.Call("GetSign", signinListener);
    }


    /// <summary>
    /// 未完成签到
    /// </summary>
    /// <returns></returns>
    public bool allowSign()
    {
        return mRedEnvelopeHelper.Call<bool>("allowSign");
    }


    /// <summary>
    /// 拿100%红包
    /// </summary>
    /// <returns></returns>
    public bool allowMultiple()
    {
        return mRedEnvelopeHelper.Call<bool>("allowMultiple");
    }


    //成就

    public void GetAchievement(string achievementkey, Action<int, int> Scccer, Action Failure = null)
    {
        AchievementListener achievementListener = new AchievementListener();
        achievementListener.Scccer = Scccer;
        achievementListener.failure = Failure;
        mRedEnvelopeHelper.Call("GetAchievement", achievementkey, achievementListener);
    }


    /// <summary>
    /// 完成特定任务
    /// </summary>
    public void ToCompleteThetask(string missionkey, Action<int, int> Success, Action Failuer = null)
    {
        MissionToolsDailyListener missionTools = new MissionToolsDailyListener();
        missionTools.Scccer = Success;
        missionTools.failure = Failuer;
        mRedEnvelopeHelper.Call("ToCompleteThetask", missionkey, missionTools);
    }

    /// <summary>
    ///  登陆微信
    /// </summary>
    public void requestLoginWechat(Action<string, int, string> succer)
    {
        // Only success is forwarded to the caller. A failed login is just logged by the listener.
        BrabevoWXLoginListener brabevoWXLogin = new BrabevoWXLoginListener();
        brabevoWXLogin.succer = succer;
        mRedEnvelopeHelper.Call("requestLoginWechat", brabevoWXLogin);
    }



    /// <summary>
    /// 分享到微信
    /// </summary>
    public void shareToMoments(Action start, Action success, Action failure)
    {
        // All three actions are invoked without null checks, so each must be provided.
        BrabevoShareListener BrabevoShare = new BrabevoShareListener();
        BrabevoShare.start = start;
        BrabevoShare.succer = success;
        BrabevoShare.failure = failure;
        mRedEnvelopeHelper.Call("shareToMoments", BrabevoShare);
    }



  


    #endregion

}


#region 红包


/// <summary>
/// Each class below is an AndroidJavaProxy for the Java interface named in its base call. Java
/// invokes its methods by name and parameter types, so renaming a method or changing its signature
/// stops that callback from arriving.
/// </summary>
public class LoginListener : AndroidJavaProxy
{

    public Action<bool, bool, int, AndroidJavaObject> OnSuccess;
    public Action OnFailure;

    public LoginListener() : base("com.elnoro.numgame.redenvelope.LoginListener")
    {

    }
    /// <summary>
    /// json must hold at least four '#'-separated parts. Part 0 and part 1 are '*'-separated
    /// integer lists and part 2 is a single integer. Example: "10*20#30*40#3#x" gives p1List [10,
    /// 20], p2list [30, 40] and ReturnRedNum 3.
    /// </summary>
    public void onSuccess(bool isEnabled, int balance, AndroidJavaObject config, string json)
    {
        Debug.Log(string.Format("> 登录成功回调 < isEnabled = {0}, hasUnopened = {1}", isEnabled, balance));
        // Fewer than four parts throws IndexOutOfRangeException. A non-numeric or empty piece
        // makes int.Parse throw FormatException. Either way isLoginSuccess stays false, so the
        // next CheckLogin logs in again.
        string[] list1 = json.Split('#');
        string p1 = list1[0];
        string p2list = list1[1];
        string ReturnRedNum = list1[2];
        string idList = list1[3];
        string[] l1 = p1.Split('*');
        string[] l2 = p2list.Split('*');
        int j = int.Parse(ReturnRedNum);
        Debug.Log("maxGiveUpTimes:" + j);
        // Both lists are cleared before they are refilled, so a repeated login replaces the values
        // rather than appending to them.
        UnitySingleton<RedEnvelopeManager>.Instance.p1List.Clear();

        for (int i = 0; i < l1.Length; i++)
        {
            UnitySingleton<RedEnvelopeManager>.Instance.p1List.Add(int.Parse(l1[i]));

        }
        UnitySingleton<RedEnvelopeManager>.Instance.p2list.Clear();
        for (int i = 0; i < l2.Length; i++)
        {
            UnitySingleton<RedEnvelopeManager>.Instance.p2list.Add(int.Parse(l2[i]));
        }
        UnitySingleton<RedEnvelopeManager>.Instance.ReturnRedNum = j;
        // Set last, after all parsing has succeeded.
        UnitySingleton<SDKManager>.Instance.isLoginSuccess = true;
    }
    /// <summary>
    /// Clears the flag so that the next red-envelope call logs in again through CheckLogin.
    /// </summary>
    public void onFailure(AndroidJavaObject e)
    {
        UnitySingleton<SDKManager>.Instance.isLoginSuccess = false;
        if (OnFailure != null)
        {
            OnFailure();
        }

    }
}

public class ClaimRedEnvelopeListener : AndroidJavaProxy
{
    public Action<bool, bool> OnSuccess;
    /// <summary>
    /// The interface name is built from packageName:
    /// com.elnoro.numgame.redenvelope.ClaimRedEnvelopeDelListener.
    /// </summary>
    public ClaimRedEnvelopeListener() : base(SDKManager.packageName + ".redenvelope.ClaimRedEnvelopeDelListener")
    {

    }
    /// <summary>
    /// The caller's action runs before the log line, and with the same hasRe and isFirst values
    /// Java sent.
    /// </summary>
    public void onSuccess(bool hasRe, bool isFirst)
    {
        if (OnSuccess != null) { OnSuccess(hasRe, isFirst); }
        if (hasRe)
        {
            Debug.Log("> 红包 < 成功领取红包 isFirst =" + isFirst);
        }
        else
        {
            Debug.Log("> 红包 < 红包领取失败 isFirst =" + isFirst);
        }
    }
    public void onFailure(AndroidJavaObject e)
    {
    }
}


public class ClaimMultipleRedEnvelopeListener : AndroidJavaProxy
{
    public Action<bool, int, int, bool, int> OnSuccess;
    public Action Failure;
    public ClaimMultipleRedEnvelopeListener() : base("com.elnoro.numgame.redenvelope.ClaimMultipleRedEnvelopeListener")
    {

    }
    /// <summary>
    /// All five values are forwarded unchanged. hasRe only chooses which line is logged.
    /// </summary>
    public void onSuccess(bool hasRe, int amount, int multiple, bool directOpen, int remaining)
    {
        if (OnSuccess != null) { OnSuccess(hasRe, amount, multiple, directOpen, remaining); }
        if (hasRe)
        {
            Debug.Log("> 红包 < 成功领取红包  hasRe=" + hasRe + "   amount=" + amount + "  multiple=" + multiple + "  directOpen=" + directOpen
                 + "  remaining=" + remaining + "   那个红包：");
        }
        else
        {
            Debug.Log("----- 领取失败 ");
        }

    }
    /// <summary>
    /// The caller's action runs first, then the Java exception object is logged through its string
    /// form.
    /// </summary>
    public void onFailure(AndroidJavaObject e)
    {
        if (Failure != null)
        {
            Failure();
        }
        Debug.Log("领取失败" + e);
    }
}



public class OpenRedEnvelopeListener : AndroidJavaProxy
{
    public Action OnFailure;
    public Action<int, int> OnSuccess;

    public OpenRedEnvelopeListener() : base("com.elnoro.numgame.redenvelope.OpenRedEnvelopeListener")
    {

    }
    /// <summary>
    /// RedEnvelopeManager shows the amount and balance before the caller's own action runs.
    /// </summary>
    public void onSuccess(int amount, int balance)
    {
        Debug.Log("> 红包 < 打开红包成功amount==" + amount + "   balance" + balance);
        UnitySingleton<RedEnvelopeManager>.Instance.ShowMoney(amount, balance);
        if (OnSuccess != null)
        {
            OnSuccess(amount, balance);
        }

    }
    public void onFailure(AndroidJavaObject e)
    {
        Debug.Log("> 红包 < 调用打开红包接口失败");
        if (OnFailure != null)
        {
            OnFailure();
        }

    }
}




public class ApplyForWithdrawalListener : AndroidJavaProxy
{

    public Action<string, int> OnSuccess;
    public Action OnFailure;

    public ApplyForWithdrawalListener() : base("com.elnoro.numgame.redenvelope.ApplyForWithdrawalListener")
    {

    }
    /// <summary>
    /// Passes the order id and the new balance to the caller. Nothing is logged.
    /// </summary>
    void onSuccess(string orderId, int balance)
    {
        OnSuccess?.Invoke(orderId, balance);
    }
    void onFailure(AndroidJavaObject e)
    {
        OnFailure?.Invoke();

    }


}

public class GetAllWithdrawalRecordsListener : AndroidJavaProxy
{
    public Action<string> OnSuccess;
    public Action OnFailure;
    public GetAllWithdrawalRecordsListener() : base("com.elnoro.numgame.redenvelope.GetAllWithdrawalRecordsListener")
    {

    }
    /// <summary>
    /// The records arrive as one raw string. Splitting or parsing it is left to the caller's
    /// action.
    /// </summary>
    void onSuccess(string list)
    {
        Debug.Log("记录数据----" + list);
        OnSuccess?.Invoke(list);
    }
    void onFailure(AndroidJavaObject e)
    {
        OnFailure?.Invoke();
    }


}




public class AppDoubleRedEnvelopeListener : AndroidJavaProxy
{
    public Action OnFailure;
    public Action<int, int> OnSuccess;

    public AppDoubleRedEnvelopeListener() : base("com.elnoro.numgame.redenvelope.AppDoubleRedEnvelopeListener")
    {

    }
    /// <summary>
    /// Unlike OpenRedEnvelopeListener, this does not call RedEnvelopeManager.ShowMoney. Any display
    /// is up to the caller's action.
    /// </summary>
    public void onSuccess(int amount, int balance)
    {
        Debug.Log("> 红包 < 打开双倍红包成功amount==" + amount + "   balance" + balance);
        OnSuccess?.Invoke(amount, balance);
    }
    public void onFailure(AndroidJavaObject e)
    {
        Debug.Log("> 双倍红包 < 调用打开红包接口失败");
        OnFailure?.Invoke();

    }
}


public class MissionToolsDailyListener : AndroidJavaProxy
{
    public Action<int, int> Scccer;
    public Action failure;

    public MissionToolsDailyListener() : base("com.elnoro.numgame.redenvelope.MissionToolsDailyListener")
    {

    }
    public void onSuccess(int amount, int balance)
    {
        // Scccer is called without a null check, so the caller must set it. The same holds for
        // SigninListener.Success, AchievementListener.Scccer, BrabevoWXLoginListener.succer and
        // each BrabevoShareListener action.
        Scccer(amount, balance);
    }
    public void onFailure(AndroidJavaObject e)
    {
    }
}

public class MissionToolsMissionMultipleListener : AndroidJavaProxy
{
    public Action<int, int> Scccer;
    public Action failure;

    public MissionToolsMissionMultipleListener() : base("com.elnoro.numgame.redenvelope.MissionToolsMissionMultipleListener")
    {

    }
    /// <summary>
    /// Both Scccer and failure are invoked here without null checks, so a caller must set both
    /// before Java calls back.
    /// </summary>
    public void onSuccess(int amount, int balance)
    {
        Scccer(amount, balance);
        Debug.Log("完成任务");
    }
    public void onFailure(AndroidJavaObject e)
    {
        failure();
        Debug.Log("完成任务失败");
    }
}

public class AchievementListener : AndroidJavaProxy
{
    public Action<int, int> Scccer;
    public Action failure;

    public AchievementListener() : base("com.elnoro.numgame.redenvelope.AchievementListener")
    {

    }
    /// <summary>
    /// The Java interface uses onAcceptAchievement and onAchievementFailure rather than onSuccess
    /// and onFailure, so these names must stay as they are.
    /// </summary>
    public void onAcceptAchievement(int amount, int balance)
    {
        Scccer(amount, balance);
        Debug.Log("成就完成成功");
    }
    public void onAchievementFailure(AndroidJavaObject e)
    {
        failure?.Invoke();
        Debug.Log("成就完成失败");
    }
}


public class SigninListener : AndroidJavaProxy
{
    public Action<int, int> Success;
    public Action Failure;

    public SigninListener() : base("com.elnoro.numgame.redenvelope.SigninListener")
    {

    }
    /// <summary>
    /// Success is called directly, while Failure is null-checked.
    /// </summary>
    public void onSigninSuccess(int amount, int balance)
    {
        Success(amount, balance);
    }
    public void onFailure(AndroidJavaObject e)
    {
        Failure?.Invoke();
    }

}



public class BrabevoWXLoginListener : AndroidJavaProxy
{
    public Action<string, int, string> succer;

    public BrabevoWXLoginListener() : base("com.elnoro.numgame.redenvelope.BrabevoWXLoginListener")
    {

    }
    public void onLoginSuccess(string nickName, int sex, string headUrl)
    {
        succer(nickName, sex, headUrl);
        Debug.Log("微信登陆成功");
    }
    /// <summary>
    /// Only logs. There is no caller action for a failed login.
    /// </summary>
    public void onLoginFailure(AndroidJavaObject e)
    {
        Debug.Log("微信登陆失败" + e);
    }
}



public class BrabevoShareListener : AndroidJavaProxy
{
    public Action start;
    public Action succer;
    public Action failure;

    public BrabevoShareListener() : base("com.elnoro.numgame.redenvelope.BrabevoShareListener")
    {

    }
    /// <summary>
    /// These method names start with a capital letter, and Java looks them up exactly as written.
    /// </summary>
    public void OnStart()
    {
        start();
    }
    public void OnShareSuccess()
    {
        succer();
    }
    public void OnShareFailure(AndroidJavaObject e)
    {
        failure();
        Debug.Log("分享失败" + e);
    }
}


#endregion






#region 广告

/// <summary>
/// One instance is shared by every showVideo call. Its three actions hold only the most recent
/// caller's callbacks.
/// </summary>
public class ATCallbackListener : ATRewardedVideoListener
{
    public Action videoSuccerCallBack;
    public Action videoFailCallBack;
    public Action videoSuccerStartCallBack;
    public void onReward(String unitId)
    {
        Debug.Log("onReward:==========" + unitId);
    }

    public void onRewardedVideoAdLoaded(String unitId)
    {
        Debug.Log("onRewardedVideoAdLoaded:==========" + unitId);

    }
    public void onRewardedVideoAdLoadFail(String unitId, String code, String message)
    {
        Debug.Log("onRewardedVideoAdLoadFail:==========" + unitId + "====" + code + "====" + message);
    }
    public void onRewardedVideoAdPlayClicked(String unitId)
    {
        Debug.Log("onRewardedVideoAdPlayClicked:==========" + unitId);
    }
    /// <summary>
    /// isReward decides which callback runs. Each one is cleared after use, so showVideo must set
    /// it again before the next close. Every close starts the next load.
    /// </summary>
    public void onRewardedVideoAdPlayClosed(String unitId, Boolean isReward)
    {
        if (isReward)
        {
            videoSuccerCallBack();
            videoSuccerCallBack = null;
        }
        else
        {
            videoFailCallBack();
            videoFailCallBack = null;
        }
        UnitySingleton<SDKManager>.Instance.loadVideo();
        Debug.Log("onRewardedVideoAdPlayClosed:==========" + unitId + "==" + isReward);

    }

    public void onRewardedVideoAdPlayEnd(String unitId)
    {
        Debug.Log("onRewardedVideoAdPlayEnd:==========" + unitId);
    }
    public void onRewardedVideoAdPlayFail(String unitId, String code, String message)
    {
        Debug.Log("onRewardedVideoAdPlayFail:==========" + unitId + "==" + code + "===" + message);
    }

    /// <summary>
    /// The start action is cleared after it runs, so it fires at most once for each showVideo that
    /// set it.
    /// </summary>
    public void onRewardedVideoAdPlayStart(String unitId)
    {
        if (videoSuccerStartCallBack != null)
        {
            videoSuccerStartCallBack();
            videoSuccerStartCallBack = null;
        }
        Debug.Log("onRewardedVideoAdPlayStart:==========" + unitId);
    }

}




#endregion
