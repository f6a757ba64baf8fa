using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Withdrawal history; one entry per record, newest first, with each entry sized to its line count.
/// </summary>
public class Ui_Money : UIBase
{
    public Transform content;
    public override void Init()
    {
        Layer = LayerMenue.Money;
    }

    /// <summary>
    /// The entries of an earlier enter are removed, then one entry is added per record.
    /// </summary>
    public override void Enter()
    {
        for (int i = content.childCount - 1; i >= 0; i--)
        {
            Destroy(content.GetChild(i).gameObject);
        }
        float Height = 0;
        for (int i = Singleton<GameDataManager>.Instance.useRedBase.useReadBaseList.Count - 1; i >= 0; i--)
        {
            int listCount = 0;
            // This loop only counts, so listCount equals the record's line count.
            for (int l = 0; l < Singleton<GameDataManager>.Instance.useRedBase.useReadBaseList[i].redDateList.Count; l++)
            {
                listCount++;
            }
            GameObject mGoidTipItem = Instantiate(UnitySingleton<ResourceManager>.Instance.GetResource("GoidTipItem", ResouceType.PrefabItem));
            var width = mGoidTipItem.GetComponent<RectTransform>().sizeDelta.x;
            // Entry height is 30 plus 40 per line, e.g. 3 lines give 150.
            mGoidTipItem.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 30 + 40 * listCount);
            mGoidTipItem.transform.parent = content;
            mGoidTipItem.transform.localScale = Vector3.one;
            mGoidTipItem.GetComponent<GoidTipItem>().SetMessage(Singleton<GameDataManager>.Instance.useRedBase.useReadBaseList[i],i);
            Height += mGoidTipItem.GetComponent<RectTransform>().sizeDelta.y;
        }
        // Content height is the sum of entry heights so the scroll range fits; position is reset
        // to the top.
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, Height);
        content.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.GetComponent<RectTransform>().anchoredPosition.x,0);
    }
    public void CloseBtn()
    {
        UnitySingleton<UIManager>.Instance.CloseUI(Layer);
    }
}
