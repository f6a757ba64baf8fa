/*
 * A leaderboard row. SetMessage shows ranks 1 to 3 as the Icon sprites ui_icon_paihang_1 to
 * ui_icon_paihang_3 with the text hidden. Any other value, including 0 and negatives, shows the
 * number as text with the image hidden. playImage, nameText and tipText are not set here.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class RankItem : MonoBehaviour
{
    public Image playImage;
    public Text nameText;
    public Text tipText;
    public Text RankText;
    public Image RankImage;
    private int id;
    public void SetMessage(int _ID)
    {
        id = _ID;

        // Each branch sets both RankImage and RankText, so a reused row never shows a badge and a
        // number together.
        if (id == 1)
        {
            RankImage.gameObject.SetActive(true);
            RankText.gameObject.SetActive(false);
            RankImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_icon_paihang_1", ResouceType.Icon);
        }
        else if (id == 2)
        {
            RankImage.gameObject.SetActive(true);
            RankText.gameObject.SetActive(false);
            RankImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_icon_paihang_2", ResouceType.Icon);

        }
        else if (id == 3)
        {
            RankImage.gameObject.SetActive(true);
            RankText.gameObject.SetActive(false);
            RankImage.sprite = UnitySingleton<ResourceManager>.Instance.GetSpriteResource("ui_icon_paihang_3", ResouceType.Icon);
        }
        else
        {
            RankImage.gameObject.SetActive(false);
            RankText.gameObject.SetActive(true);
            RankText.text = id + "";
        }
    }
}
