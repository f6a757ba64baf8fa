/*
 * Implements the AnyThink banner ad listener by logging each event with its unit id to the Unity
 * console; auto-refresh and load failures also log the error code and message.
 */
using UnityEngine;

public class BannerCallback : AnyThinkAds.Api.ATBannerAdListener
{

	public void onAdAutoRefresh(string unitId)
	{
		Debug.Log ("onAdAutoRefresh:========== " +unitId);
	}

	public void onAdAutoRefreshFail(string unitId, string code, string message)
	{
		Debug.Log ("onAdAutoRefreshFail:========== " +unitId+"==="+code+"==="+message);
	}

	public void onAdClick(string unitId)
	{
		Debug.Log ("onAdClick:========== " +unitId);
	}
	
	public void onAdClose(string unitId)
	{
		Debug.Log ("onAdClose:========== " +unitId);
	}
	
	public void onAdCloseButtonTapped(string unitId)
	{
		Debug.Log ("onAdCloseButtonTapped:========== " +unitId);
	}

	public void onAdImpress(string unitId)
	{
		Debug.Log ("onAdImpress:========== " +unitId);
    }
    
	public void onAdLoad(string unitId)
	{
		Debug.Log ("onAdLoad:========== " +unitId);
	}
	
	public void onAdLoadFail(string unitId, string code, string message)
	{
		// The "banner" suffix sets this failure apart in the log from the native listener's
		// load-failure callback of the same name.
		Debug.Log ("onAdLoadFailbanner:========== " +unitId+"=="+code+"=="+message);
	}

}
