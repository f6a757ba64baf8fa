/*
 * Implements the AnyThink interstitial ad listener. Every event except close is logged with its
 * unit id, and load or video failures also log the code and message. Closing an ad asks the
 * SDKManager singleton to load the next interstitial, so that one is ready for the next show.
 */
using UnityEngine;

public class InterstitalCallback : AnyThinkAds.Api.ATInterstitialAdListener
{
	
	public void onInterstitialAdClick(string unitId)
	{
		Debug.Log ("onInterstitialAdClick:==========" + unitId);
	}
	
	public void onInterstitialAdClose(string unitId)
	{
        // This listener requests a new load only on close, so a failed load or failed show does
        // not queue another interstitial from here.
        UnitySingleton<SDKManager>.Instance.loadInterstitialAd();

    }
	
	public void onInterstitialAdEndPlayingVideo(string unitId)
	{
		Debug.Log ("onInterstitialAdEndPlayingVideo:==========" + unitId);
	}
	
	public void onInterstitialAdFailedToPlayVideo(string unitId, string code, string message)
	{
		Debug.Log ("onInterstitialAdFailedToPlayVideo:==========" + unitId + "====" + code + "===" + message);
	}
	
	public void onInterstitialAdFailedToShow(string unitId)
	{
		Debug.Log ("onInterstitialAdFailedToShow:==========" + unitId);
	}

	public void onInterstitialAdLoad(string unitId)
	{
		Debug.Log ("onInterstitialAdLoad:==========" + unitId);
	}

	public void onInterstitialAdLoadFail(string unitId, string code, string message)
	{
		Debug.Log ("onInterstitialAdLoadFail:==========" + unitId + "===" + code + "===" + message);
	}
	
	public void onInterstitialAdShow(string unitId)
	{
		Debug.Log ("onInterstitialAdShow:==========" + unitId);
	}
	
	public void onInterstitialAdStartPlayingVideo(string unitId)
	{
		Debug.Log ("onInterstitialAdStartPlayingVideo:========== " + unitId);
	}
}
