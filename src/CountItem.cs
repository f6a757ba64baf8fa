/*
 * One cell of the displayed equation, showing either a number or an operator sign, with its text
 * faded from alpha 0 to 1 over 2 s by DOTween. SetMessage finds the cell's position in
 * GameManager.countItemList. If that matches GameManager.Index, the text is hidden and mTipGame
 * shown, and 0.5 s later the Spine animation "animation" plays and Ui_Game.IsSpine is set.
 * SetMessageAsType fills and fades the same way but always shows the text. playSpine replays the
 * animation and sets IsSpine only on completion.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class CountItem : MonoBehaviour
{
    public Text mText;
    public Sprite mSprit;
    public Image mImage;
    public GameObject mTipGame;
    public SkeletonGraphic tipSkeleton;

    private int mNum;
    private string symbol;

   
    public void SetMessage(int num, bool IsNum = false)
    {

        // Keeps the text's current RGB and animates alpha only, from 0 to 1 over 2 s.
        Color color = mText.color;
        mText.color = new Color(color.r, color.g, color.b, 0);
        mText.DOColor(new Color(color.r, color.g, color.b, 1), 2);

        // Here IsNum true means num is a GameOptType operator, the reverse of
        // AnswerItem.SetMessage. DIV has no case, and an unmatched value leaves symbol as the
        // previous call set it.
        if (IsNum)
        {
            mImage.sprite = mSprit;
            switch (num)
            {
                case (int)GameOptType.ADD:
                    symbol = "+";
                    break;
                case (int)GameOptType.SUB:
                    symbol = "-";
                    break;
                case (int)GameOptType.MUL:
                    symbol = "*";
                    break;
                case (int)GameOptType.EQUALS:
                    symbol = "=";
                    break;
            }

            mText.text = symbol;

        }
        else
        {
            mNum = num;
            mText.text = mNum + "";
        }

        tipSkeleton.Initialize(true);
        // Example: with Index 2, the third cell in countItemList hides its text and plays the tip.
        // The other cells show their text.
        if (Singleton<GameManager>.Instance.Index == GetIndex())
        {
            mText.gameObject.SetActive(false);
            mTipGame.SetActive(true);
            tipSkeleton.Initialize(true);

            UnitySingleton<TimerManager>.Instance.CreateUnityTimer(.5f,
                () =>
                {
                    tipSkeleton.AnimationState.SetAnimation(0, "animation", false);
                    ((Ui_Game)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game")).IsSpine = true;
                });
        }
        else
        {
            mText.gameObject.SetActive(true);
            mTipGame.SetActive(false);
        }
    }

    /// <summary>
    /// Same fill and fade as SetMessage, without the mImage sprite change or the Index check, so
    /// the text is always visible.
    /// </summary>
    public void SetMessageAsType(int num, bool IsNum = false)
    {
        Color color = mText.color;
        mText.color = new Color(color.r, color.g, color.b, 0);
        mText.DOColor(new Color(color.r, color.g, color.b, 1),2);

        if (IsNum)
        {
            switch (num)
            {
                case (int)GameOptType.ADD:
                    symbol = "+";
                    break;
                case (int)GameOptType.SUB:
                    symbol = "-";
                    break;
                case (int)GameOptType.MUL:
                    symbol = "*";
                    break;
                case (int)GameOptType.EQUALS:
                    symbol = "=";
                    break;
            }

            mText.text = symbol;
        }
        else
        {
            mNum = num;
            mText.text = mNum + "";

        }

        mText.gameObject.SetActive(true);
        mTipGame.SetActive(false);
    }

    /// <summary>
    /// Linear search by reference. A cell missing from the list returns 0, the same as the first
    /// cell.
    /// </summary>
    private int GetIndex()
    {
        for (int i = 0; i < Singleton<GameManager>.Instance.countItemList.Count; i++)
        {
            if (Singleton<GameManager>.Instance.countItemList[i] == this)
            {
                return i;
            }
        }
        return 0;
    }

    public void playSpine()
    {
        Ui_Game ui_game = (Ui_Game)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");
        // IsSpine is set in the Complete callback of the non-looping entry, so only after the
        // animation ends rather than when it starts.
        tipSkeleton.AnimationState.SetAnimation(0, "animation", false).Complete +=
                       (_) => { ui_game.IsSpine = true; };
    }
}
