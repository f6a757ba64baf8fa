using Tool.Database;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shares the RED layer with Ui_luckRed, so closing either closes that layer.
/// </summary>
public class Ui_luckRed1 : UIBase
{
    public Text NumText;
    public override void Init() {
        Layer = LayerMenue.RED;
    }
    public override void Enter()
    {
        base.Enter();
    }
    public void VideoBtnOnClick()
    {

    }
    public void CloseBtn()
    {
        UnitySingleton<UIManager>.Instance.CloseUI(Layer);
    }
}
