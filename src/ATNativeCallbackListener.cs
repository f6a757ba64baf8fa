/*
 * Implements the AnyThink native ad listener by writing each callback's name and arguments to the
 * Unity console; none of the callbacks changes game state or calls back into the ad SDK.
 */
using UnityEngine;

public class ATNativeCallbackListener :AnyThinkAds.Api.ATNativeAdListener
{

	public void onAdClicked(string unitId)
	{
		Debug.Log ("onAdClicked:========== " +unitId);
	}

	public void onAdCloseButtonClicked(string unitId)
	{
		Debug.Log ("onAdCloseButtonClicked:========== " +unitId);
	}
    
	public void onAdImpressed(string unitId)
	{
		Debug.Log ("onAdImpressed:========== " +unitId);
	}

	public void onAdLoaded(string unitId)
	{
		Debug.Log ("onAdLoaded:========== " +unitId);
	}

	/// <summary>
	/// A load failure logs the unit id, error code and message joined by runs of equals signs, so
	/// it can be found in the log apart from successful loads.
	/// </summary>
	public void onAdLoadFail(string unitId, string code, string message)
	{
		Debug.Log ("onAdLoadFail:========== " +unitId+"=="+code+"==="+message);
	}
	
	public void onAdVideoEnd(string unitId)
	{
		Debug.Log ("onAdVideoEnd:========== " +unitId);
	}
	
	public void onAdVideoProgress(string unitId, int progress)
	{
		Debug.Log ("onAdVideoProgress:========== " +unitId + "===" +progress);
	}

	public void onAdVideoStart(string unitId)
	{
		Debug.Log ("onAdVideoStart:========== " +unitId);
	}
}
