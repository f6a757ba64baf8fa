using Tool.Database;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Screen with no behaviour beyond the base enter and init.
/// </summary>
public class Ui_Double : UIBase
{
    public Text GoidText;
    public override void Init() {
        base.Init();
    }
    public override void Enter() {
        base.Enter();
    }
}
