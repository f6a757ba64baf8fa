/*
 * Title screen that opens the level select and top bar panels and then closes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ui_Start : UIBase
{
    public override void Init()
    {
        Layer = LayerMenue.START;
    }
    public override void Enter()
    {
    }
    public void OnStartOnclick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Level>();
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Bar>();
        // The other panels are opened before this layer is closed.
        UnitySingleton<UIManager>.Instance.CloseUI(Layer);
    }
}
