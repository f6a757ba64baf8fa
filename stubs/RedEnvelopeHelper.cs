// Stand-in for the game's native Android helper com.elnoro.numgame.RedEnvelopeHelper (not
// rebuilt): it prints each call, keeps a running balance in cents, and answers listeners (the
// game's AndroidJavaProxy classes) on a later frame. Login gives a fixed config, red envelopes
// small amounts, interstitials and sign-ins are always allowed, and every withdrawal request is
// refused.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace com.elnoro.numgame
{
    /// <summary>
    /// The native helper SDKManager reaches through AndroidJavaClass/AndroidJavaObject.
    /// </summary>
    public class RedEnvelopeHelper
    {
        /// <summary>
        /// Login config "p1 list#p2 list#maxGiveUpTimes#id list": percent chances of a red envelope
        /// for the first 4 and the next 9 tries.
        /// </summary>
        public const string ConfigJson = "100*60*40*30#50*40*30*30*20*20*20*10*10#3#1*2";

        private const int SignAmount = 20;
        private const int AchievementAmount = 50;
        private const int TaskAmount = 30;

        private static readonly string[] redEnvelopeTypes = { "IN_GAMING", "APP_START_UP", "MULTIPLE", "TIMED" };
        private static RedEnvelopeHelper instance;

        private int balance;
        private int unopened;
        private int claimed;

        public static RedEnvelopeHelper getInstance()
        {
            return instance ?? (instance = new RedEnvelopeHelper());
        }

        public bool IsClean()
        {
            return Returns(true, "IsClean");
        }

        public bool IsInterstitial()
        {
            return Returns(true, "IsInterstitial");
        }

        public void OnEvent(string eventId)
        {
            Print("OnEvent", eventId);
        }

        public void OnEvent(string eventId, string label)
        {
            Print("OnEvent", eventId, label);
        }

        public void startLevel(string level)
        {
            Print("startLevel", level);
        }

        public void finishLevel(string level)
        {
            Print("finishLevel", level);
        }

        public void failLevel(string level)
        {
            Print("failLevel", level);
        }

        public void SetVibrator(long milliseconds)
        {
            Print("SetVibrator", milliseconds);
        }

        public void SetVibrator(long[] pattern)
        {
            Print("SetVibrator", pattern);
        }

        public void login(AndroidJavaProxy listener)
        {
            Print("login", listener);
            Answer(listener, "onSuccess", true, balance, new AndroidJavaObject(ConfigJson), ConfigJson);
        }

        /// <summary>
        /// Claims a plain envelope worth a little more each level; it waits unopened.
        /// </summary>
        public void claimRedEnvelope(int level, string desc, AndroidJavaProxy listener, string placement)
        {
            Print("claimRedEnvelope", level, desc, listener, placement);
            bool isFirst = claimed == 0;
            Claim(level);
            Answer(listener, "onSuccess", true, isFirst);
        }

        /// <summary>
        /// Claims a multiple envelope (multiple 1, not opened directly, none left behind it).
        /// </summary>
        public void claimMultipleRedEnvelope(int level, string desc, AndroidJavaProxy listener, string placement)
        {
            Print("claimMultipleRedEnvelope", level, desc, listener, placement);
            Claim(level);
            Answer(listener, "onSuccess", true, unopened, 1, false, 0);
        }

        public void openRedEnvelope(AndroidJavaProxy listener, string placement)
        {
            Print("openRedEnvelope", listener, placement);
            Open(listener, 1);
        }

        public void openRedEnvelopeDouble(AndroidJavaProxy listener, string placement)
        {
            Print("openRedEnvelopeDouble", listener, placement);
            Open(listener, 2);
        }

        /// <summary>
        /// Every request is refused: there are no payouts here.
        /// </summary>
        public void applyForWithdrawal(string name, string phone, string alipay, int amount, AndroidJavaProxy listener)
        {
            Print("applyForWithdrawal", name, phone, alipay, amount, listener);
            Answer(listener, "onFailure", Error(3, "withdrawal refused"));
        }

        /// <summary>
        /// Lists the withdrawal records: none, since every request is refused.
        /// </summary>
        public void getAllWithdrawalRecords(AndroidJavaProxy listener)
        {
            Print("getAllWithdrawalRecords", listener);
            Answer(listener, "onSuccess", "[]");
        }

        public string getOrderId()
        {
            return Returns("", "getOrderId");
        }

        public int getAmount()
        {
            return Returns(0, "getAmount");
        }

        public string getTimestamp()
        {
            return Returns("", "getTimestamp");
        }

        public int getAccountBalance()
        {
            return Returns(balance, "getAccountBalance");
        }

        public bool hasUnopenedRedEnvelope(string placement)
        {
            return Returns(unopened > 0, "hasUnopenedRedEnvelope", placement);
        }

        public bool isEnabled(string placement)
        {
            return Returns(true, "isEnabled", placement);
        }

        public AndroidJavaObject getRedEnvelopeType(int type)
        {
            string name = type >= 0 && type < redEnvelopeTypes.Length ? redEnvelopeTypes[type] : "UNKNOWN";
            return Returns(new AndroidJavaObject(name), "getRedEnvelopeType", type);
        }

        public void GetSign(AndroidJavaProxy listener)
        {
            Print("GetSign", listener);
            balance += SignAmount;
            Answer(listener, "onSigninSuccess", SignAmount, balance);
        }

        public bool allowSign()
        {
            return Returns(true, "allowSign");
        }

        public bool allowMultiple()
        {
            return Returns(true, "allowMultiple");
        }

        public void GetAchievement(string achievementKey, AndroidJavaProxy listener)
        {
            Print("GetAchievement", achievementKey, listener);
            balance += AchievementAmount;
            Answer(listener, "onAcceptAchievement", AchievementAmount, balance);
        }

        public void ToCompleteThetask(string missionKey, AndroidJavaProxy listener)
        {
            Print("ToCompleteThetask", missionKey, listener);
            balance += TaskAmount;
            Answer(listener, "onSuccess", TaskAmount, balance);
        }

        public void requestLoginWechat(AndroidJavaProxy listener)
        {
            Print("requestLoginWechat", listener);
            Answer(listener, "onLoginSuccess", "WeChat Player", 1, "");
        }

        public void shareToMoments(AndroidJavaProxy listener)
        {
            Print("shareToMoments", listener);
            Answer(listener, "OnStart");
            AnswerLater(listener, "OnShareSuccess", 1f);
        }

        /// <summary>
        /// A claimed envelope, 10 cents plus one per level, waits to be opened (replacing any
        /// earlier one).
        /// </summary>
        private void Claim(int level)
        {
            claimed++;
            unopened = 10 + Math.Max(level, 1);
        }

        private void Open(AndroidJavaProxy listener, int times)
        {
            if (unopened == 0)
            {
                Answer(listener, "onFailure", Error(2, "no red envelope to open"));
                return;
            }
            int amount = unopened * times;
            unopened = 0;
            balance += amount;
            Answer(listener, "onSuccess", amount, balance);
        }

        private static AndroidJavaObject Error(int code, string message)
        {
            return new AndroidJavaObject(new RedEnvelopeError(code, message));
        }

        /// <summary>
        /// Calls the listener's method on a later frame (not before delay seconds).
        /// </summary>
        private static void Answer(AndroidJavaProxy listener, string method, params object[] args)
        {
            AnswerLater(listener, method, 0f, args);
        }

        private static void AnswerLater(AndroidJavaProxy listener, string method, float delay, params object[] args)
        {
            if (listener == null)
            {
                Debug.Log("[RedEnvelopeHelper] no listener for " + method);
                return;
            }
            EngineLoop.Later(() =>
            {
                Debug.Log("[RedEnvelopeHelper] -> " + Format(listener) + "." + method + "(" + FormatArgs(args) + ")");
                listener.Invoke(method, args);
            }, delay);
        }

        private static void Print(string method, params object[] args)
        {
            Debug.Log("[RedEnvelopeHelper] " + method + "(" + FormatArgs(args) + ")");
        }

        private static T Returns<T>(T result, string method, params object[] args)
        {
            Debug.Log("[RedEnvelopeHelper] " + method + "(" + FormatArgs(args) + ") -> " + Format(result));
            return result;
        }

        private static string FormatArgs(object[] args)
        {
            return string.Join(", ", args.Select(Format));
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case string text:
                    return "\"" + text + "\"";
                case bool flag:
                    return flag ? "true" : "false";
                case long[] pattern:
                    return "[" + string.Join(", ", pattern) + "]";
                case AndroidJavaProxy proxy:
                    return proxy.InterfaceName.Substring(proxy.InterfaceName.LastIndexOf('.') + 1);
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// The error object the helper hands to a listener's failure method; it prints as its code and
    /// message.
    /// </summary>
    public class RedEnvelopeError
    {
        private readonly int code;
        private readonly string message;

        public RedEnvelopeError(int code, string message)
        {
            this.code = code;
            this.message = message;
        }

        public override string ToString()
        {
            return "RedEnvelopeError " + code + ": " + message;
        }
    }
}
