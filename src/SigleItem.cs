/*
 * One day slot in the sign-in strip. Awake shows one of two Spine graphics, the day-7 one or the
 * regular one, based on signDay. PlayAnim drives whichever graphic is shown. SetMessage compares
 * the panel's current index with this slot's day ID and picks a label and idle animation for
 * today, for a past day or for a future day. SingleOnClick pays the configured amount and plays a
 * one-shot opening animation. TaskOnClick opens the sign-in UI only while today's reward is still
 * unclaimed.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

public class SigleItem : MonoBehaviour
{
    public Text dayText;

    public Text numText;

    private SignData mConfig;

    public SkeletonGraphic signNoSeven;

    public SkeletonGraphic signYesSeven;
    
    
    private Ui_SignIn mUi_SignIn;

    /// <summary>
    /// Read in Awake and PlayAnim: the value 7 selects signYesSeven, and any other value selects
    /// signNoSeven.
    /// </summary>
    public int signDay;

    private void Awake()
    {
        signYesSeven.Initialize(true);
        signNoSeven.Initialize(true);
        if (signDay == 7)
        {
            signYesSeven.gameObject.SetActive(true);
            signNoSeven.gameObject.SetActive(false);
        }
        else
        {
            signNoSeven.gameObject.SetActive(true);
            signYesSeven.gameObject.SetActive(false);
        }
        
      
    }

    public void SetMessage(int index, int numId)
    {
        mUi_SignIn = (Ui_SignIn) UnitySingleton<UIManager>.Instance.GetResUI("Ui_SignIn");
        // mConfig stays null if no config row has this DateID, and the DateName access below then
        // fails.
        mConfig = GetSignDate(numId);
        dayText.text =
            String.Format(MyOwn.Localization.Get(mConfig.DateName), numId);
        // Today's slot when index equals numId-1, for example index 2 with numId 3; a larger index
        // means a past day, and a smaller one means a future day.
        if (index == numId - 1)
        {
            // IsFirstGet false means today's reward has not been taken yet, so the slot invites a
            // claim.
            if (!Singleton<GameDataManager>.Instance.singleBase.IsFirstGet)
            {
                dayText.text = "签到";
                PlayAnim("open1");
            }
            else
            {
                dayText.text = "已签";
                PlayAnim("stand2");
            }
        }
        else if (index > numId - 1)
        {
            dayText.text = "已签";
            PlayAnim("stand2");
        }
        else
        {
            dayText.text = String.Format(MyOwn.Localization.Get(mConfig.DateName), numId);
            PlayAnim("stand");
        }

        numText.text = mConfig.Num + "";
    }

    /// <summary>
    /// Linear search of the sign config by DateID; returns null when nothing matches.
    /// </summary>
    SignData GetSignDate(int id)
    {
        List<SignData> signDatas = Singleton<ConfigDataManager>.Instance.GetDatabase<SignDatabase>().FindAll();
        for (int i = 0; i < signDatas.Count; i++)
        {
            if (id == signDatas[i].DateID)
            {
                return signDatas[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Looping animations simply replace the current track. A one-shot animation chains on
    /// completion into a looping follow-up: "stand2" on the day-7 graphic, "open3" on the regular
    /// one.
    /// </summary>
    private void PlayAnim(string name, bool IsLoop = true)
    {
        if (signDay == 7)
        {
            if (IsLoop)
            {
                signYesSeven.AnimationState.SetAnimation(0, name,true);
            }
            else
            {
                // One-shot animation: on completion a looping idle starts.
                signYesSeven.AnimationState.SetAnimation(0, name,false).Complete += a =>
                {
                    PlayAnim("stand2");
                };
            }
        }
        else
        {
            if (IsLoop)
            {
                signNoSeven.AnimationState.SetAnimation(0, name,true);
            }
            else
            {
                signNoSeven.AnimationState.SetAnimation(0, name,false).Complete += a =>
                {
                    PlayAnim("open3");
                };
            }
        }
    }

    public void SingleOnClick()
    {
        // The click pays mConfig.Num once.
        Singleton<GameManager>.Instance.GoidAdd(this.mConfig.Num);
        Singleton<GameManager>.Instance.UpdateDate();
        Singleton<GameDataManager>.Instance.SaveGameData();
        // The animation is non-looping so its completion handler starts the follow-up idle.
        PlayAnim("open2",false);
        dayText.text = "已签";
    }

    public void TaskOnClick()
    {
        // Once today's reward is taken the click does nothing.
        if (Singleton<GameDataManager>.Instance.singleBase.IsFirstGet)
        {
            return;
        }

        UnitySingleton<UIManager>.Instance.OpenUI<Ui_SignIn>();
    }
}
