/*
 * Shows an end-of-level reward panel and lets the player leave it by one of two buttons. Enter
 * puts the panel's canvas in draw order, plays a sound, adds gold, stores the month and saves,
 * then pops the panel up with a two-stage Spine animation. The buttons then grow in one after the
 * other, and IsClick blocks both handlers until the second one starts. Each handler clears the
 * panel, moves Ui_Game to its next level, hides it and shows Ui_Level. The two handlers differ
 * only in the IsReturnLevel value they set.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Ui_EndTip : UIBase
{
    public Text tipText;
    public SkeletonGraphic mSkeletonBG;
    public GameObject returnDayBtnGame;
    public GameObject goOnBtnGame;

    /// <summary>
    /// Set to false on Enter and to true only once the first button has finished growing, so taps
    /// during the entrance do nothing.
    /// </summary>
    private bool IsClick;
    public override void Init()
    {
        Layer = LayerMenue.ENDTIP;
    }

    public override void Enter()
    {
        int SortOrder = 1;
        // SortOrder is passed by ref, so the canvas gets whatever value the manager leaves in it,
        // not necessarily 1.
        UnitySingleton<UIManager>.Instance.SetUIOrder(ref SortOrder);
        GetComponent<Canvas>().worldCamera = Camera.main;
        GetComponent<Canvas>().sortingOrder = SortOrder;

        UnitySingleton<GameSoundManager>.Instance.PlaySound("Win");

        // The 100 gold is added on every Enter, and SaveGameData below stores it.
        Singleton<GameDataManager>.Instance.playerDate.Gold += 100;
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(this.UIPanrt, delegate
        {
            mSkeletonBG.Initialize(true);
            
            // jiesuan1 plays once on track 0, and its Complete event then starts jiesuan2 looping
            // on track 1.
            mSkeletonBG.AnimationState.SetAnimation(0, "jiesuan1", false).Complete += delegate(TrackEntry entry)
            {
               mSkeletonBG.AnimationState.SetAnimation(1, "jiesuan2", true);
            };
        });
        Singleton<GameDataManager>.Instance.playerDate.mMonth = Singleton<LevelManager>.Instance.MyMonth();
        Singleton<GameDataManager>.Instance.SaveGameData();
        
        IsClick = false;
        // Timing: the first button appears at 1s and grows for 0.5s, then the second grows for
        // 0.5s, so clicks open at about 1.5s.
        UnitySingleton<TimerManager>.Instance.CreateUnityTimer(1f, delegate
        {
            returnDayBtnGame.SetActive(true);
            returnDayBtnGame.transform.localScale = Vector3.zero;
            returnDayBtnGame.transform.DOScale(Vector3.one, 0.5f).OnComplete(delegate
            {
                goOnBtnGame.SetActive(true);
                goOnBtnGame.transform.localScale = Vector3.zero;
                goOnBtnGame.transform.DOScale(Vector3.one, 0.5f);
                IsClick = true;
            });
        });
    }

    public void ReturnDayBtnOnClick()
    {
        if (!IsClick)
        {
            return;
        }

        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(this.UIPanrt, delegate
        {
            Ui_Game Ui_Game = (Ui_Game)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");
            if (Ui_Game != null)
            {
                Ui_Game.Nextlevel();
            }
            Debug.Log("点击了");
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            UnitySingleton<UIManager>.Instance.HideUI<Ui_Game>();
            Singleton<GameManager>.Instance.IsReturnLevel = false;
            UnitySingleton<UIManager>.Instance.ShowUI<Ui_Level>();
        });
    }
    public void GoOnBtnOnClick()
    {
        if (!IsClick)
        {
            return;
        }
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(this.UIPanrt, delegate
        {
            Ui_Game Ui_Game = (Ui_Game)UnitySingleton<UIManager>.Instance.GetResUI("Ui_Game");
            if (Ui_Game != null)
            {
                Ui_Game.Nextlevel();
            }
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            UnitySingleton<UIManager>.Instance.HideUI<Ui_Game>();
            // True here and false in ReturnDayBtnOnClick; the rest of the two handlers is the
            // same.
            Singleton<GameManager>.Instance.IsReturnLevel = true;
            UnitySingleton<UIManager>.Instance.ShowUI<Ui_Level>();
        });
    }
}
