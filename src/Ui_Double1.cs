using Tool.Database;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Enter is overridden without calling the base, so base enter logic does not run for this screen.
/// </summary>
public class Ui_Double1 :UIBase
{
    public override void Init() {
        base.Init();
    }
    public override void Enter() {
       
    }
}
