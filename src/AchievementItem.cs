/*
 * Shows one achievement's progress in a list row and pays its reward when the row's button is
 * clicked. SetMessage reads this achievement's counter from the shared achievement store, keyed by
 * its Type. It then fills the texts, the slider, the button state and a row of child markers under
 * panrts. AwardBtnOnclick uses the count and data that SetMessage stored, so SetMessage must run
 * first. The click pays the reward, saves, advances the achievement, asks the achievement panel to
 * refresh, then mirrors the claimed state and plays a one-shot star animation.
 */
using MyOwn;
using Spine;
using Spine.Unity;
using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

public class AchievementItem : MonoBehaviour
{
    public Text NameText;

    public Text TipText;

    public Slider mSlider;

    public Text tipNumText;

    public Text GoidText;

    public Image mGetBtn;

    public Image AfterReceiving;

    public Text btnText;

    public Transform panrts;

    public Image icon;

    public SkeletonGraphic xingSkeletonGraphic;
   

    /// <summary>
    /// Counter captured in SetMessage; AwardBtnOnclick checks this cached value rather than
    /// re-reading the store.
    /// </summary>
    private int count;
    
    private AchievementData achievementData;

    public void SetMessage(AchievementData _achievementData)
    {
        // The Spine graphic is initialized here so its AnimationState is ready before
        // AwardBtnOnclick sets an animation on it.
        xingSkeletonGraphic.Initialize(true);
        achievementData = _achievementData;

        icon.sprite =
            UnitySingleton<ResourceManager>.Instance.GetSpriteResource(achievementData.Icon, ResouceType.Icon);
        NameText.text = Localization.Get(achievementData.Title);
        GoidText.text = achievementData.RewardNum + "";
        count = Singleton<GameDataManager>.Instance.achievenebtBase.AchievementDic[achievementData.Type];
        // The float cast avoids integer division: with count 3 and Target 10 the slider gets 0.3,
        // not 0.
        mSlider.value = (float) count / achievementData.Target;
        tipNumText.text = count + "/" + achievementData.Target;
        TipText.text = string.Format(Localization.Get(achievementData.Des), achievementData.Target);
        // The button is clickable only once the counter reaches the target; otherwise it shows the
        // disabled sprite and label.
        if (count >= achievementData.Target)
        {
            mGetBtn.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("icon_mrrw_15", ResouceType.Icon);
            mGetBtn.gameObject.GetComponent<Button>().interactable = true;
            btnText.text = "领取";
            btnText.color = Utils.ParseHtmlColor("#1c7953");
        }
        else
        {
            mGetBtn.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("icon_mrrw_16", ResouceType.Icon);
            mGetBtn.gameObject.GetComponent<Button>().interactable = false;
            btnText.text = "未达成";
            btnText.color = Utils.ParseHtmlColor("#535655");
        }

        // An already-won achievement overrides the state above: the button is hidden, the received
        // mark is shown, and progress is pinned to target/target even if the counter went past it.
        if (Singleton<GameDataManager>.Instance.achievenebtBase.IsWinAchievement[achievementData.Type])
        {
            AfterReceiving.gameObject.SetActive(true);
            mGetBtn.gameObject.SetActive(false);
            mSlider.value = 1f;
            tipNumText.text = achievementData.Target + "/" + achievementData.Target;
        }
        else
        {
            AfterReceiving.gameObject.SetActive(false);
            mGetBtn.gameObject.SetActive(true);
        }
        // Child i is active when i is at most GroupId-1, so GroupId 3 shows the first three
        // children and GroupId 0 or less hides them all.
        for (int i = 0; i < panrts.childCount; i++)
        {
            if ((achievementData.GroupId-1)>=i)
            {
                panrts.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                panrts.GetChild(i).gameObject.SetActive(false);
            }
        }
        
        
    }


  public void AwardBtnOnclick()
  {
      Singleton<GameManager>.Instance.BttonOnclick();
      // The guard uses the cached count, so progress made after the last SetMessage is not seen
      // here.
      if (count<achievementData.Target)
      {
          return;
      }
      Debug.Log("开始加钱");
      Singleton<GameManager>.Instance.GoidAdd(achievementData.RewardNum);
      Singleton<GameManager>.Instance.UpdateDate();
      Singleton<GameDataManager>.Instance.SaveGameData();
      // Advances the achievement of this Type; the won flag read below reflects whatever this call
      // changed.
      Singleton<GameDataManager>.Instance.achievenebtBase.upgrade(achievementData.Type);
      
      // The panel is refreshed only when the UI manager returns a loaded Ui_Achievement.
      Ui_Achievement ui_Achievenemt = (Ui_Achievement) UnitySingleton<UIManager>.Instance.GetResUI("Ui_Achievement");
      if (ui_Achievenemt != null)
      {
          ui_Achievenemt.AchievementEnter();
      }

      if (Singleton<GameDataManager>.Instance.achievenebtBase.IsWinAchievement[achievementData.Type])
      {
          AfterReceiving.gameObject.SetActive(true);
          mGetBtn.gameObject.SetActive(false);
          mSlider.value = 1f;
          tipNumText.text = achievementData.Target + "/" + achievementData.Target;
      }
      else
      {
          AfterReceiving.gameObject.SetActive(false);
          mGetBtn.gameObject.SetActive(true);
      }
      xingSkeletonGraphic.gameObject.SetActive(true);
      // The animation name is GroupId as text, for example "2"; the graphic hides itself when the
      // animation completes.
      xingSkeletonGraphic.AnimationState.SetAnimation(0,achievementData.GroupId.ToString(),false).Complete += a =>
      {
         
          xingSkeletonGraphic.gameObject.SetActive(false);
      };
  }
}
