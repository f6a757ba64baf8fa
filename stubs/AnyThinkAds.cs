// Stand-in for the AnyThink (TopOn) ad SDK (ads are not rebuilt): only what the game's scripts
// use. Each call prints an "[AnyThink]" line and the registered listener answers on a later
// frame: loads make a placement ready, shows use it up (banners stay loaded until cleaned).
using System.Collections.Generic;
using UnityEngine;

namespace AnyThinkAds.Api
{
    /// <summary>
    /// SDK start-up.
    /// </summary>
    public class ATSDKAPI
    {
        public static void initSDK(string appId, string appKey)
        {
            Debug.Log("[AnyThink] initSDK(" + appId + ", " + appKey + ")");
        }
    }

    public interface ATNativeAdListener
    {
        void onAdImpressed(string unitId);
        void onAdLoaded(string unitId);
    }

    public interface ATBannerAdListener
    {
        void onAdImpress(string unitId);
        void onAdLoad(string unitId);
    }

    public interface ATInterstitialAdListener
    {
        void onInterstitialAdClose(string unitId);
        void onInterstitialAdLoad(string unitId);
        void onInterstitialAdShow(string unitId);
    }

    public interface ATRewardedVideoListener
    {
        void onReward(string unitId);
        void onRewardedVideoAdLoaded(string unitId);
        void onRewardedVideoAdPlayClosed(string unitId, bool isReward);
        void onRewardedVideoAdPlayEnd(string unitId);
        void onRewardedVideoAdPlayStart(string unitId);
    }

    /// <summary>
    /// Position, size and style of one part of a native ad.
    /// </summary>
    public class ATNativeItemProperty
    {
        public int x;
        public int y;
        public int width;
        public int height;
        public string backgroundColor;
        public string fontColor;
        public int fontSize;
        public bool fontBold;

        public ATNativeItemProperty(int x, int y, int width, int height, string backgroundColor, string fontColor, int fontSize, bool fontBold)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.backgroundColor = backgroundColor;
            this.fontColor = fontColor;
            this.fontSize = fontSize;
            this.fontBold = fontBold;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ") " + width + "x" + height;
        }
    }

    /// <summary>
    /// Layout of a native ad: the whole view and its main image.
    /// </summary>
    public class ATNativeConfig
    {
        public ATNativeItemProperty parentProperty;
        public ATNativeItemProperty mainImageProperty;
    }

    /// <summary>
    /// The view a native ad is rendered into.
    /// </summary>
    public class ATNativeAdView
    {
        public ATNativeConfig config;

        public ATNativeAdView(ATNativeConfig config)
        {
            this.config = config;
        }
    }

    /// <summary>
    /// A banner's requested size.
    /// </summary>
    public class ATSize
    {
        public int width;
        public int height;
        public bool isDP;

        public ATSize(int width, int height, bool isDP)
        {
            this.width = width;
            this.height = height;
            this.isDP = isDP;
        }
    }

    /// <summary>
    /// A banner's place and size on screen.
    /// </summary>
    public class ATRect
    {
        public int x;
        public int y;
        public int width;
        public int height;
        public bool isDP;

        public ATRect(int x, int y, int width, int height, bool isDP)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.isDP = isDP;
        }

        public override string ToString()
        {
            return "rect (" + x + ", " + y + ") " + width + "x" + height + (isDP ? " dp" : " px");
        }
    }

    /// <summary>
    /// Keys and positions for banners.
    /// </summary>
    public class ATBannerAdLoadingExtra
    {
        public const string kATBannerAdLoadingExtraBannerAdSizeStruct = "banner_ad_size_struct";
        public const string kATBannerAdShowingPisitionTop = "top";
        public const string kATBannerAdShowingPisitionBottom = "bottom";
    }

    /// <summary>
    /// Native ads: load, render into a view, clean the view.
    /// </summary>
    public class ATNativeAd
    {
        private static ATNativeAd instance;
        private readonly HashSet<string> ready = new HashSet<string>();
        private ATNativeAdListener listener;

        public static ATNativeAd Instance => instance ?? (instance = new ATNativeAd());

        /// <summary>
        /// Registers the listener; as at an app start, nothing is ready yet.
        /// </summary>
        public void setListener(ATNativeAdListener listener)
        {
            this.listener = listener;
            ready.Clear();
        }

        public void setLocalExtra(string placementId, Dictionary<string, string> extra)
        {
            Debug.Log("[AnyThink] native setLocalExtra(" + placementId + ", " + extra.Count + " values)");
        }

        public void loadNativeAd(string placementId, Dictionary<string, string> extra)
        {
            Debug.Log("[AnyThink] native load " + placementId);
            EngineLoop.Later(() =>
            {
                ready.Add(placementId);
                listener?.onAdLoaded(placementId);
            });
        }

        public bool hasAdReady(string placementId)
        {
            return ready.Contains(placementId);
        }

        public void renderAdToScene(string placementId, ATNativeAdView view)
        {
            if (!ready.Contains(placementId))
            {
                Debug.Log("[AnyThink] native " + placementId + " is not ready");
                return;
            }
            Debug.Log("[AnyThink] native " + placementId + " shown at " + view.config.parentProperty);
            EngineLoop.Later(() => listener?.onAdImpressed(placementId));
        }

        /// <summary>
        /// Removes the view; the ad is used up.
        /// </summary>
        public void cleanAdView(string placementId, ATNativeAdView view)
        {
            Debug.Log("[AnyThink] native " + placementId + " cleaned");
            ready.Remove(placementId);
        }
    }

    /// <summary>
    /// Rewarded videos: a shown video plays 1 s and rewards, unless closed early.
    /// </summary>
    public class ATRewardedVideo
    {
        private static ATRewardedVideo instance;
        private readonly HashSet<string> ready = new HashSet<string>();
        private ATRewardedVideoListener listener;
        private object playing;
        private string playingId;

        public static ATRewardedVideo Instance => instance ?? (instance = new ATRewardedVideo());

        /// <summary>
        /// Registers the listener; as at an app start, nothing is ready or playing.
        /// </summary>
        public void setListener(ATRewardedVideoListener listener)
        {
            this.listener = listener;
            ready.Clear();
            playing = null;
        }

        public void loadVideoAd(string placementId, Dictionary<string, string> extra)
        {
            Debug.Log("[AnyThink] rewarded video load " + placementId);
            EngineLoop.Later(() =>
            {
                ready.Add(placementId);
                listener?.onRewardedVideoAdLoaded(placementId);
            });
        }

        public bool hasAdReady(string placementId)
        {
            return ready.Contains(placementId);
        }

        /// <summary>
        /// Plays a ready video: start on the next frame, after 1 s reward, end and a rewarded close.
        /// </summary>
        public void showAd(string placementId)
        {
            if (!ready.Remove(placementId))
            {
                Debug.Log("[AnyThink] rewarded video " + placementId + " is not ready");
                return;
            }
            Debug.Log("[AnyThink] rewarded video " + placementId + " plays");
            object play = new object();
            playing = play;
            playingId = placementId;
            EngineLoop.Later(() =>
            {
                if (playing == play)
                {
                    listener?.onRewardedVideoAdPlayStart(placementId);
                }
            });
            EngineLoop.Later(() =>
            {
                if (playing != play)
                {
                    return;
                }
                playing = null;
                Debug.Log("[AnyThink] rewarded video " + placementId + " watched to the end");
                listener?.onReward(placementId);
                listener?.onRewardedVideoAdPlayEnd(placementId);
                listener?.onRewardedVideoAdPlayClosed(placementId, true);
            }, 1f);
        }

        /// <summary>
        /// The player closes the playing video early: a close without reward, at once.
        /// </summary>
        public void closeAd()
        {
            if (playing == null)
            {
                Debug.Log("[AnyThink] no rewarded video is playing");
                return;
            }
            playing = null;
            Debug.Log("[AnyThink] rewarded video " + playingId + " closed early");
            listener?.onRewardedVideoAdPlayClosed(playingId, false);
        }
    }

    /// <summary>
    /// Interstitials: a shown ad closes after 1 s.
    /// </summary>
    public class ATInterstitialAd
    {
        private static ATInterstitialAd instance;
        private readonly HashSet<string> ready = new HashSet<string>();
        private ATInterstitialAdListener listener;

        public static ATInterstitialAd Instance => instance ?? (instance = new ATInterstitialAd());

        /// <summary>
        /// Registers the listener; as at an app start, nothing is ready yet.
        /// </summary>
        public void setListener(ATInterstitialAdListener listener)
        {
            this.listener = listener;
            ready.Clear();
        }

        public void loadInterstitialAd(string placementId, Dictionary<string, string> extra)
        {
            Debug.Log("[AnyThink] interstitial load " + placementId);
            EngineLoop.Later(() =>
            {
                ready.Add(placementId);
                listener?.onInterstitialAdLoad(placementId);
            });
        }

        public bool hasInterstitialAdReady(string placementId)
        {
            return ready.Contains(placementId);
        }

        public void showInterstitialAd(string placementId)
        {
            if (!ready.Remove(placementId))
            {
                Debug.Log("[AnyThink] interstitial " + placementId + " is not ready");
                return;
            }
            Debug.Log("[AnyThink] interstitial " + placementId + " shown");
            EngineLoop.Later(() => listener?.onInterstitialAdShow(placementId));
            EngineLoop.Later(() =>
            {
                Debug.Log("[AnyThink] interstitial " + placementId + " closed");
                listener?.onInterstitialAdClose(placementId);
            }, 1f);
        }
    }

    /// <summary>
    /// Banners: a loaded banner can be shown, hidden and shown again until it is cleaned.
    /// </summary>
    public class ATBannerAd
    {
        private static ATBannerAd instance;
        private readonly Dictionary<string, string> loaded = new Dictionary<string, string>();
        private ATBannerAdListener listener;

        public static ATBannerAd Instance => instance ?? (instance = new ATBannerAd());

        /// <summary>
        /// Registers the listener; as at an app start, nothing is loaded yet.
        /// </summary>
        public void setListener(ATBannerAdListener listener)
        {
            this.listener = listener;
            loaded.Clear();
        }

        public void loadBannerAd(string placementId, Dictionary<string, object> extra)
        {
            string size = extra.TryGetValue(ATBannerAdLoadingExtra.kATBannerAdLoadingExtraBannerAdSizeStruct, out object value) && value is ATSize s
                ? " " + s.width + "x" + s.height
                : "";
            Debug.Log("[AnyThink] banner load " + placementId + size);
            EngineLoop.Later(() =>
            {
                if (!loaded.ContainsKey(placementId))
                {
                    loaded[placementId] = ATBannerAdLoadingExtra.kATBannerAdShowingPisitionTop;
                }
                listener?.onAdLoad(placementId);
            });
        }

        /// <summary>
        /// Shows at the top or the bottom.
        /// </summary>
        public void showBannerAd(string placementId, string position)
        {
            Show(placementId, position);
        }

        public void showBannerAd(string placementId, ATRect rect)
        {
            Show(placementId, rect.ToString());
        }

        /// <summary>
        /// Shows again where it was last shown.
        /// </summary>
        public void showBannerAd(string placementId)
        {
            Show(placementId, null);
        }

        public void hideBannerAd(string placementId)
        {
            Debug.Log("[AnyThink] banner " + placementId + " hidden");
        }

        /// <summary>
        /// Removes the banner; it must be loaded again.
        /// </summary>
        public void cleanBannerAd(string placementId)
        {
            Debug.Log("[AnyThink] banner " + placementId + " removed");
            loaded.Remove(placementId);
        }

        private void Show(string placementId, string where)
        {
            if (!loaded.TryGetValue(placementId, out string last))
            {
                Debug.Log("[AnyThink] banner " + placementId + " is not ready");
                return;
            }
            loaded[placementId] = where ?? last;
            Debug.Log("[AnyThink] banner " + placementId + " shown at " + loaded[placementId]);
            EngineLoop.Later(() => listener?.onAdImpress(placementId));
        }
    }
}

namespace AnyThinkAds.Demo
{
    using AnyThinkAds.Api;

    /// <summary>
    /// Holds the native ad view the game rendered last.
    /// </summary>
    public class ATManager
    {
        public static ATNativeAdView anyThinkNativeAdView;
    }
}
