/*
 * A clickable answer tile for the arithmetic quiz. SetMessage resets the tile's look and fills it
 * with a number or an operator sign. OnClick sends a press to Game or GameChallenge according to
 * GameManager.gameType. Each handler first clears the screen's IsStart flag and disables the
 * button, so presses on any tile return early until IsStart is set again. It then tests ThisNum
 * with IsWin and shows the right or wrong look. After 0.5 s it restores the tile and calls
 * NextQuestion or GameFailed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerItem : MonoBehaviour
{
    public Text numText;
    public GameObject mYes;
    public GameObject mNo;
    public Image mImage;
    public Sprite mSprite;
    public Sprite mRight;
    public Sprite mWrong;
    public Button mBtn;
    public AnimationCurve _bgMoveCurve;//动画曲线

    /// <summary>
    /// Holds either the number shown or a GameOptType value, depending on Is_num, and is the value
    /// passed to IsWin.
    /// </summary>
    private int ThisNum;
    private bool Is_num;

    /// <summary>
    /// Mirrors mBtn.enabled: each assignment in this class is followed by copying it into
    /// mBtn.enabled.
    /// </summary>
    public bool IsClick
    {
        get;
        set;
    }

    /// <summary>
    /// Resets both marks, the text colour and the sprite before filling, so a tile reused for the
    /// next question carries nothing over. When IsNum is false, num is read as a GameOptType, and a
    /// value outside the four cases keeps the previous text.
    /// </summary>
    public void SetMessage(int num,bool IsNum)
    {
        mYes.SetActive(false);
        mNo.SetActive(false);
        numText.color = Color.black;
        // The button ends this block enabled, so a freshly filled tile can be pressed at once.
        IsClick = false;
        mBtn.enabled = IsClick;
        mImage.sprite =mSprite;
        IsClick = true;
        mBtn.enabled = IsClick;
        Is_num = IsNum;
       
        if (IsNum)
        {
            ThisNum = num;
            numText.text = ThisNum.ToString();
        }
        else
        {
            ThisNum = num;
            switch (ThisNum)
            {
                case (int)GameOptType.ADD:
                    numText.text = "+";
                    break;
                case (int)GameOptType.SUB:
                    numText.text = "-";
                    break;
                case (int)GameOptType.MUL:
                    numText.text = "*";
                    break;
                case (int)GameOptType.DIV:
                    numText.text = "|";
                    break;
            }
        }

    }

    
    /// <summary>
    /// 挑战模式
    /// </summary>
    public  void GameChallenge()
    {
        // Challenge mode checks the answer against the UI_GameChallenge screen. The flow is
        // otherwise the same as Game.
        UI_GameChallenge ui_Game = (UI_GameChallenge)UnitySingleton<UIManager>.Instance.GetResUI("UI_GameChallenge");

        // IsStart works as a one-press gate: the first press clears it below, so a second tap, on
        // this tile or another, returns here until the screen sets it again.
        if (!ui_Game.IsStart)
        {
            return;
        }
        ui_Game.IsStart = false;
        IsClick = false;
        mBtn.enabled = IsClick;
        ui_Game.SetSpineNum();
        if (ui_Game != null)
        {
            // Right answer: the mYes mark, white text and the mRight sprite stay for 0.5 s, then
            // the tile goes back to black text and mSprite before the screen moves on.
            if (ui_Game.IsWin(ThisNum))
            {
                UnitySingleton<GameSoundManager>.Instance.PlaySound("Correct");
                UnitySingleton<SDKManager>.Instance.Vibrate(50);
                mYes.SetActive(true);
                mNo.SetActive(false);
                numText.color = Color.white;
                mImage.sprite = mRight;
                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, () =>
                {
                    IsClick = true;
                    mBtn.enabled = IsClick;
                    numText.color = Color.black;
                    mImage.sprite = mSprite;
                    ui_Game.NextQuestion();
                });
                // Spawns the FlyGoidPanrt effect under UIManager's transform at x = -1.56 and
                // hands it to GoidFly. The timer destroys it 5 s later whether or not the
                // animation has finished.
                GameObject go= UnitySingleton<ResourceManager>.Instance.GetResourceInstantiate("FlyGoidPanrt", UnitySingleton<UIManager>.Instance.transform, ResouceType.Effect,new Vector3(-1.56f,0,0));
                UnitySingleton<AnimationCurveManager>.Instance.GoidFly(go);
                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(5f, () => { Destroy(go); });
            }
            else
            {
                UnitySingleton<GameSoundManager>.Instance.PlaySound("Wrong");

                UnitySingleton<SDKManager>.Instance.Vibrate(100);
                // Wrong answer: RemoveLevelTime runs at once, while GameFailed runs only after the
                // 0.5 s mNo feedback and the tile reset.
                ui_Game.RemoveLevelTime();
                mImage.sprite = mWrong;
                numText.color = Color.white;
                mYes.SetActive(false);
                mNo.SetActive(true);

                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, () =>
                {

                    IsClick = true;
                    mBtn.enabled = IsClick;
                    mNo.SetActive(false);

                    numText.color = Color.black;
                    mImage.sprite = mSprite;
                    ui_Game.GameFailed();
                });



            }
        }
    }


    /// <summary>
    /// Normal mode. Step for step the same as GameChallenge, but it fetches and reports to the
    /// Ui_Game screen.
    /// </summary>
    public void Game()
    {
        Ui_Game ui_Game = (Ui_Game)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");
        if (!ui_Game.IsStart)
        {
            return;
        }
        ui_Game.IsStart = false;
        IsClick = false;
        mBtn.enabled = IsClick;
        ui_Game.SetSpineNum();
        if (ui_Game != null)
        {
            if (ui_Game.IsWin(ThisNum))
            {
                UnitySingleton<GameSoundManager>.Instance.PlaySound("Correct");

                UnitySingleton<SDKManager>.Instance.Vibrate(50);
                mYes.SetActive(true);
                mNo.SetActive(false);
                numText.color = Color.white;
                mImage.sprite = mRight;
                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, () =>
                {
                    IsClick = true;
                    mBtn.enabled = IsClick;
                    numText.color = Color.black;
                        mImage.sprite = mSprite;
                    ui_Game.NextQuestion();
                });
                GameObject go = UnitySingleton<ResourceManager>.Instance.GetResourceInstantiate("FlyGoidPanrt", UnitySingleton<UIManager>.Instance.transform, ResouceType.Effect, new Vector3(-1.56f, 0, 0));
                UnitySingleton<AnimationCurveManager>.Instance.GoidFly(go);
                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(5f, () => { Destroy(go); });
            }
            else
            {
                UnitySingleton<GameSoundManager>.Instance.PlaySound("Wrong");

                UnitySingleton<SDKManager>.Instance.Vibrate(100);
                ui_Game.RemoveLevelTime();
                mImage.sprite = mWrong;
                numText.color = Color.white;
                mYes.SetActive(false);
                mNo.SetActive(true);

                UnitySingleton<TimerManager>.Instance.CreateUnityTimer(0.5f, () =>
                {

                    IsClick = true;
                    mBtn.enabled = IsClick;
                    mNo.SetActive(false);

                    numText.color = Color.black;
                    mImage.sprite = mSprite;
                    ui_Game.GameFailed();
                });



            }
        }
    }

    
    /// <summary>
    /// GameManager.GameIsClick gates all input. When the press is allowed, gameType picks the
    /// handler, and any other gameType does nothing.
    /// </summary>
    public void OnClick()
    {
        Debug.Log(IsClick + "=================");
        if (!Singleton<GameManager>.Instance.GameIsClick())
        {
            return;
        }
        switch (Singleton<GameManager>.Instance.gameType)
        {
            case GameType.Game:
                Game();
                break;
            case GameType.GameChallenge:
                GameChallenge();
                break;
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
