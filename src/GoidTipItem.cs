/*
 * A day group in a reward history list. The label reads "今天" for the last index of
 * useRedBase.useReadBaseList and redBase.dateName otherwise. Each entry in redDateList adds a
 * ShowRedItem row under panrt, with its timeText, tipText and goidText children filled from that
 * entry.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class GoidTipItem: MonoBehaviour
{
    public Text dayText;
    public Transform panrt;
    public void SetMessage(RedBase redBase, int index)
    {
        if (index == Singleton<GameDataManager>.Instance.useRedBase.useReadBaseList.Count - 1)
        {
            dayText.text = "今天";
        }
        else
        {
            dayText.text = redBase.dateName;
        }
        for (int i=0;i< redBase.redDateList.Count;i++)
        {
            // Rows are appended and never cleared here, so each call adds one row per entry to
            // panrt.
            GameObject ShowRed = Instantiate(UnitySingleton<ResourceManager>.Instance.GetResource("ShowRedItem", ResouceType.PrefabItem));
            ShowRed.transform.parent = panrt;
            ShowRed.transform.Find("timeText").GetComponent<Text>().text = redBase.redDateList[i].dateTimeName;
            ShowRed.transform.Find("tipText").GetComponent<Text>().text = redBase.redDateList[i].TipName;
            ShowRed.transform.Find("goidText").GetComponent<Text>().text = redBase.redDateList[i].GoidName;
        }
    }
}
