/*
 * Shows the player's ranking panel. Enter pops the panel up, fills the name and level, and shows a
 * medal icon for ranks 1 to 3, the number for 4 to 50, or an unranked label otherwise. RankNum is
 * set to 45, so the number branch is the one taken. OnValueChanged switches between the level and
 * gold lists.
 */
using UnityEngine;
using UnityEngine.UI;
public class Ui_Rank : UIBase
{
    int RankNum = 45;
    string playName = "玩家";
    public GameObject levelView;
    public GameObject goidView;
    public Image playImage;
    public Image rankImage;
    public Text rankingText;
    public Text NameText;
    public Text tipText;

    public override void Init()
    {
        Layer = LayerMenue.Rank;
    }
    public override void Enter()
    {
        UnitySingleton<UIManager>.Instance.DoPopUpAnimationWithValue(UIPanrt);
        NameText.text = playName;
        // The level text wraps mLevel, e.g. 12 gives "第12关".
        tipText.text = string.Format("第{0}关",Singleton<GameDataManager>.Instance.playerDate.mLevel);

        if (RankNum == 1)
        {
            rankImage.gameObject.SetActive(true);
            rankingText.gameObject.SetActive(false);
            rankImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_icon_paihang_1", ResouceType.Icon);
        }
        else if (RankNum == 2)
        {
            rankImage.gameObject.SetActive(true);
            rankingText.gameObject.SetActive(false);
            rankImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_icon_paihang_2", ResouceType.Icon);
        }
        else if (RankNum == 3)
        {
            rankImage.gameObject.SetActive(true);
            rankingText.gameObject.SetActive(false);
            rankImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_icon_paihang_3", ResouceType.Icon);
        }
        else if (RankNum > 3 && RankNum <= 50)
        {
            rankImage.gameObject.SetActive(false);
            rankingText.gameObject.SetActive(true);
            rankingText.text = RankNum + "";
        }
        else
        {
            rankImage.gameObject.SetActive(false);
            rankingText.gameObject.SetActive(true);
            rankingText.text = "未上榜";
        }
    }

    /// <summary>
    /// Closes this panel's layer inside CleanGameUi's callback and leaves UIPanrt at zero scale.
    /// </summary>
    public void CloseBtn()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.CleanGameUi(UIPanrt, delegate
        {
            UnitySingleton<UIManager>.Instance.CloseUI(Layer);
            UIPanrt.transform.localScale = UnityEngine.Vector3.zero;
        });
    }

    /// <summary>
    /// Any value other than "Level" selects the gold view; SetPos on the view's LuckyDraw is called
    /// after that view is activated.
    /// </summary>
    public void OnValueChanged(string vanlue)
    {
        if (vanlue == "Level")
        {
            levelView.SetActive(true);
            levelView.GetComponent<LuckyDraw>().SetPos();
            goidView.SetActive(false);
        }
        else
        {
            levelView.SetActive(false);
            goidView.SetActive(true);
            goidView.GetComponent<LuckyDraw>().SetPos();
        }

    }
}
