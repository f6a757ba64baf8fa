/*
 * A day cell in the level calendar. SetMessage compares the cell's id with playerDate.mLevel:
 * lower ids are finished, the equal id is the current cell, and higher ids are pending. A
 * non-empty Holidays name replaces the plain TipGame with a holiday icon from IconNew, which
 * becomes its "_Done" variant once finished. The current cell registers with Ui_Level through
 * SetDayItem. Clicking it loads that level and calls TipGameShow, and clicks on other cells do
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayItem : MonoBehaviour
{
    public Text DayText;
    //第一次完成
    public GameObject finishTipGame;
    //节日完成
    public GameObject HolidayGame;
    public GameObject TipGame;
    //节日图标
    public GameObject HolidaysMarkGame;
    //当前
    public GameObject currentTip;
    private int dayId;
    private string Holidays;
    /// <summary>
    /// id is the level number compared with mLevel, and day is only the label. Example: with mLevel
    /// 5, id 3 shows finishTipGame, id 5 shows currentTip and registers with Ui_Level, and id 7
    /// shows neither.
    /// </summary>
    public void SetMessage(int id, int day, string Holidays, bool IsBlank = false)
    {
        dayId = id;

        this.Holidays= Holidays;
        // IsBlank makes a blank cell. TipGame keeps whatever state it had before; the holiday-done
        // mark is shown again only by a finished holiday cell.
        HolidayGame.SetActive(false);
        if (IsBlank)
        {
            DayText.text = "";
            finishTipGame.SetActive(false);
            currentTip.SetActive(false);
            finishTipGame.SetActive(false);
            HolidaysMarkGame.SetActive(false);
        }
        else
        {
            DayText.text = (day) + "";
            //完成
            if (dayId < Singleton<GameDataManager>.Instance.playerDate.mLevel )
            {
                finishTipGame.SetActive(true);
            }
            else
            {
                finishTipGame.SetActive(false);
            }
            //节日
            if (Holidays == "")
            {
                TipGame.SetActive(true);
                HolidaysMarkGame.SetActive(false);
            }
            else
            {
                TipGame.SetActive(false);
                //完成节日
                if (dayId < Singleton<GameDataManager>.Instance.playerDate.mLevel)
                {
                    // IsDayPlayEff makes the completion effect play once. Only the cell at mLevel
                    // - 1 shows it, and it switches to the done sprite after 0.5 s. That cell
                    // clears and saves the flag.
                    if (Singleton<GameDataManager>.Instance.playerDate.IsDayPlayEff)
                    {
                        if (Singleton<GameDataManager>.Instance.playerDate.mLevel - 1 == dayId)
                        {
                            HolidaysMarkGame.SetActive(true);
                            HolidayGame.SetActive(false);
                            // Until the timer fires, the cell shows the plain holiday icon, named
                            // by Holidays.
                            HolidaysMarkGame.GetComponent<Image>().sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource(Holidays, ResouceType.IconNew);

                            // The effect is parented to this cell and destroyed in the same 0.5 s
                            // timer that swaps in the done sprite.
                            GameObject go=UnitySingleton<ResourceManager>.Instance.GetResourceInstantiate("ef_guoguan_new", this.transform, ResouceType.Effect);
                            UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, () => 
                            {
                                HolidaysDoneShow();
                                Destroy(go);
                            });
                            // The flag is cleared and saved at once, not in the timer, so
                            // rebuilding the calendar within those 0.5 s will not play the effect
                            // again.
                            Singleton<GameDataManager>.Instance.playerDate.IsDayPlayEff = false;
                            Singleton<GameDataManager>.Instance.SaveGameData();
                        }
                        else
                        {

                            HolidaysDoneShow();
                        }
                    }
                    else
                    {
                        HolidaysDoneShow();


                    }
                }
                else
                {
                    // Holiday not yet reached: shows the plain icon only.
                    HolidaysMarkGame.SetActive(true);
                    HolidayGame.SetActive(false);
                    HolidaysMarkGame.GetComponent<Image>().sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource(Holidays, ResouceType.IconNew);
                }
               
            }
            //当前节点
            if(dayId== Singleton<GameDataManager>.Instance.playerDate.mLevel)
                {
                currentTip.SetActive(true);
            }
            else
            {
                currentTip.SetActive(false);
            }
        }


        // Runs for blank cells too, using the id passed in, so a blank cell whose id equals mLevel
        // also registers with Ui_Level.
        if (dayId == Singleton<GameDataManager>.Instance.playerDate.mLevel)
        {
            Ui_Level ui_Level = (Ui_Level)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Level");
            if (ui_Level != null)
            {
                ui_Level.SetDayItem(this);
            }
        }

    }

    /// <summary>
    /// 完成节日
    /// </summary>
    void HolidaysDoneShow()
    {
        // Loads the sprite named Holidays + "_Done" from IconNew into HolidayGame and hides the
        // plain mark.
        HolidayGame.SetActive(true);
        HolidaysMarkGame.SetActive(false);
        Sprite resource= UnitySingleton<ResourceManager>.Instance.GetSpriteResource(Holidays + "_Done", ResouceType.IconNew);
        HolidayGame.GetComponent<Image>().sprite = resource;


    }


    public void OnClick()
    {
        if (dayId == Singleton<GameDataManager>.Instance.playerDate.mLevel)
        {
            // The level data is fetched before TipGameShow, so the tip opens with this level's
            // data.
            Singleton<GameManager>.Instance.GetLevelDate(dayId);
            Ui_Level ui_Level = (Ui_Level)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Level");
            if (ui_Level != null)
            {
                ui_Level.TipGameShow();
            }

        }
    }
}
