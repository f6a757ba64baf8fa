/*
 * A month button on the level screen with three looks. Current is mMonth == mCurrent, locked is a
 * later month, and up is an earlier month. Each look also copies its image's sizeDelta onto the
 * button's own RectTransform. Click acts only on current or earlier months: it calls
 * Ui_Level.ClickUpDate and LevelManager.UpdateEvery, and an earlier month switches to lastGame.
 * UpdateState hides lastGame and reapplies the look from the stored values.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonthItem : MonoBehaviour
{
    public Image lockGame;
    public Image currentGame;
    public Image lastGame;
    public Image upGame;

    public Text lastText;
    public Text upText;

    private int mMonth;
    private int mCurrent;


    /// <summary>
    /// Example: with current 4, month 4 is current, month 6 locked and month 2 up. Both labels get
    /// the month number whichever look is active.
    /// </summary>
    public void SetMessage(int current, int month)
    {
        mMonth = month;
        mCurrent = current;
        if (mMonth == mCurrent)
        {
            lockGame.gameObject.SetActive(false);
            currentGame.gameObject.SetActive(true);
            upGame.gameObject.SetActive(false);
            GetComponent<RectTransform>().sizeDelta = currentGame.transform.GetComponent<RectTransform>().sizeDelta;
        }
        else if (mMonth > mCurrent)
        {
            lockGame.gameObject.SetActive(true);
            currentGame.gameObject.SetActive(false);
            upGame.gameObject.SetActive(false);
            GetComponent<RectTransform>().sizeDelta = lockGame.transform.GetComponent<RectTransform>().sizeDelta;
        }
        else if (mMonth < mCurrent)
        {
            lockGame.gameObject.SetActive(false);
            currentGame.gameObject.SetActive(false);
            upGame.gameObject.SetActive(true);
            GetComponent<RectTransform>().sizeDelta = upGame.transform.GetComponent<RectTransform>().sizeDelta;
        }
        lastText.text = mMonth+"";
        upText.text = mMonth + "";

    }

    /// <summary>
    /// Read-only access to the month stored by SetMessage.
    /// </summary>
    public int GetmMonth
    {
        get
        {
            return mMonth;
        }
    }

    public void Click()
    {
        // Locked months (mMonth > mCurrent) ignore the click.
        if (mMonth <= mCurrent)
        {
            Ui_Level ui_Level = (Ui_Level)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Level");
            ui_Level.ClickUpDate();

            Singleton<LevelManager>.Instance.UpdateEvery(mMonth);
            if (mMonth == mCurrent)
            {
                Debug.Log("当前关卡");
            }
            else
            {
                gameObject.SetActive(false);

                // An earlier month swaps its up look for lastGame and takes lastGame's size.
                // UpdateState later hides lastGame again.
                lastGame.gameObject.SetActive(true);
                upGame.gameObject.SetActive(false);
                GetComponent<RectTransform>().sizeDelta = lastGame.transform.GetComponent<RectTransform>().sizeDelta;
                gameObject.SetActive(true);
            }
        }
    }


    /// <summary>
    /// Reapplies the look SetMessage chose from mMonth and mCurrent, without changing either value.
    /// </summary>
    public void UpdateState()
    {
        lastGame.gameObject.SetActive(false);
        if (mMonth == mCurrent)
        {
            lockGame.gameObject.SetActive(false);
            currentGame.gameObject.SetActive(true);
            upGame.gameObject.SetActive(false);
            GetComponent<RectTransform>().sizeDelta = currentGame.transform.GetComponent<RectTransform>().sizeDelta;
        }
        else if (mMonth > mCurrent)
        {
            lockGame.gameObject.SetActive(true);
            currentGame.gameObject.SetActive(false);
            upGame.gameObject.SetActive(false);
            GetComponent<RectTransform>().sizeDelta = lockGame.transform.GetComponent<RectTransform>().sizeDelta;
        }
        else if (mMonth < mCurrent)
        {
            lockGame.gameObject.SetActive(false);
            currentGame.gameObject.SetActive(false);
            upGame.gameObject.SetActive(true);
            gameObject.SetActive(false);
            GetComponent<RectTransform>().sizeDelta = upGame.transform.GetComponent<RectTransform>().sizeDelta;
            gameObject.SetActive(true);

        }
    }


}
