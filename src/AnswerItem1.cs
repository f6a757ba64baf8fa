/*
 * A true/false answer tile: SetMessageAsType picks the mRight or mWrong sprite set from num, and
 * OnClick checks that value against the Ui_Game screen. The press flow matches AnswerItem.Game:
 * clear IsStart, disable the button, test IsWin, show feedback, then after 0.5 s re-enable and
 * call NextQuestion or GameFailed. Unlike AnswerItem it does not consult gameType. On a wrong
 * answer it hides the parent of mImage rather than swapping sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerItem1 : MonoBehaviour
{
    public GameObject mYes;
    public GameObject mNo;
    public Image mImage;
    public Image mNoImage;
    public Image mYesImage;
    public Sprite mRight;
    public Sprite mRightWhite;
    public Sprite mWrong;
    public Sprite mWrongWhite;
    public Button mBtn;
    public AnimationCurve _bgMoveCurve;//动画曲线
    private int ThisNum;
    private bool Is_num;
    public bool IsClick
    {
        get;
        set;
    }


    /// <summary>
    /// num == 1 selects the mRight set, and any other value, including 0 or negatives, selects
    /// mWrong. The same sprite goes on mNoImage and mYesImage, so both feedback marks match the
    /// tile's symbol.
    /// </summary>
    public void SetMessageAsType(int num)
    {
        mYes.SetActive(false);
        mNo.SetActive(false);
        IsClick = false;
        mBtn.enabled = IsClick;
        IsClick = true;
        mBtn.enabled = IsClick;
        // This stored value is what IsWin receives when the tile is pressed.
        ThisNum = num;
        if (ThisNum == 1)
        {
            mImage.sprite = mRight;
            mNoImage.sprite = mRightWhite;
            mYesImage.sprite = mRightWhite;

        }
        else
        {
            mImage.sprite = mWrong;
            mNoImage.sprite = mWrongWhite;
            mYesImage.sprite = mWrongWhite;
        }
    }

    public void OnClick()
    {
        Debug.Log(IsClick + "=================");
        if (!Singleton<GameManager>.Instance.GameIsClick())
        {
            return;
        }
        // Always the Ui_Game screen, whatever GameManager.gameType says.
        Ui_Game ui_Game = (Ui_Game)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");

        // IsStart is cleared here, as in AnswerItem, so the clock stops during the 0.5 s feedback.
        if (!ui_Game.IsStart)
        {
            return;
        }
        ui_Game.IsStart = false;
        IsClick = false;
        mBtn.enabled = IsClick;
        if (ui_Game != null)
        {
            if (ui_Game.IsWin(ThisNum))
            {
                UnitySingleton<GameSoundManager>.Instance.PlaySound("Correct");
                UnitySingleton<SDKManager>.Instance.Vibrate(50);
                mYes.SetActive(true);
                mNo.SetActive(false);

                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, () =>
                {
                    IsClick = true;
                    mBtn.enabled = IsClick;
                    ui_Game.NextQuestion();
                });
                GameObject go = UnitySingleton<ResourceManager>.Instance.GetResourceInstantiate("FlyGoidPanrt", UnitySingleton<UIManager>.Instance.transform, ResouceType.Effect, new Vector3(-1.56f, 0, 0));
                UnitySingleton<AnimationCurveManager>.Instance.GoidFly(go);
                // The coin effect is destroyed 2 s after spawning, against 5 s in AnswerItem.
                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(2f, () => { Destroy(go); });
            }
            else
            {
                UnitySingleton<GameSoundManager>.Instance.PlaySound("Wrong");

                UnitySingleton<SDKManager>.Instance.Vibrate(100);
                ui_Game.RemoveLevelTime();
                // Hides the whole container of mImage while mNo shows. The timer below
                // re-activates it before GameFailed.
                mImage.transform.parent.gameObject.SetActive(false);
                mYes.SetActive(false);
                mNo.SetActive(true);

                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, () =>
                {
                    IsClick = true;
                    mBtn.enabled = IsClick;
                    mNo.SetActive(false);
                    mImage.transform.parent.gameObject.SetActive(true);
                    ui_Game.GameFailed();
                });
            }
        }
    }
    //鼠标进入
    public void PointEnter()
    {
    }
    //离开
    public void PontrExit()
    {
    }
}
