using Tool.Database;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Top bar with stamina and coins; stamina refills by one every 600 seconds, up to 10.
/// </summary>
public class Ui_Bar : UIBase {
    public Text tipText;
    public Text GoidText;
    const int vitAddTime = 600;
    public Text showText;
    private float addTime;

    public Image PlayImage;

    public override void Init() {
        Layer = LayerMenue.BAR;
    }
    public override void Enter()
    {
        this.addVit();
        this.UpdateDate();
        Debug.Log("进入");
    }

    private void SetSiblingIndex(int num) {
        this.GetComponent<Canvas>().sortingOrder = num;
    }
    public void UpdateDate() {
        tipText.text = Singleton<GameDataManager>.Instance.playerDate.Vit+"";
        GoidText.text = Singleton<GameDataManager>.Instance.playerDate.Gold.ToString();
        // Below the cap the countdown text is shown; its content is set by addVit.
        if (Singleton<GameDataManager>.Instance.playerDate.Vit >= 10) {
            showText.text = "体力已满";
            tipText.color = Color.green;
        } else {
            showText.gameObject.SetActive(true);
            tipText.color = Color.white;
        }
    }
    /// <summary>
    /// Checks refill once per second, only while stamina is below the cap.
    /// </summary>
    public override void MainUpdate() {
        if (Singleton<GameDataManager>.Instance.playerDate.Vit < 10) {
            addTime += Time.deltaTime;
            if (addTime >= 1) {
                this.addVit();
                addTime =0;
            }
        }
    }
    /// <summary>
    /// Elapsed time since vitOfflineTime decides the refill and the countdown shown.
    /// </summary>
    void addVit() {
        double elapsedSeconds = UnitySingleton<TimeDifferenceManager>.Instance.GetTimeSpan(Singleton<GameDataManager>.Instance.playerDate.vitOfflineTime).TotalSeconds;
        double num = vitAddTime - elapsedSeconds;
        if (num>0) {
            showText.gameObject.SetActive(true);
            // Remaining seconds as mm:ss, e.g. 125 shows 02:05.
            showText.text = string.Format("{0:D2}:{1:D2}", (int)num / 60, (int)num % 60);
        } else {
            // The timer restarts below, so a full period is left. At the cap UpdateDate shows
            // "体力已满".
            showText.text = string.Format("{0:D2}:{1:D2}", vitAddTime / 60, vitAddTime % 60);
        }
        // Grants one point per full 600 seconds passed, e.g. 1500 seconds adds 2, then caps at 10.
        // The timer resets to now, so the 300 second remainder is dropped.
        if (num <= 0) {
            Singleton<GameDataManager>.Instance.playerDate.vitOfflineTime = System.DateTime.Now;
            Singleton<GameDataManager>.Instance.playerDate.Vit += (int)elapsedSeconds / vitAddTime;
            if (Singleton<GameDataManager>.Instance.playerDate.Vit >= 10) {
                Singleton<GameDataManager>.Instance.playerDate.Vit = 10;
            }
            UpdateDate();
            Singleton<GameDataManager>.Instance.SaveGameData();
        }
    }
    public void AddPhysicalPowerBtnOnClick() {
        Singleton<GameManager>.Instance.BttonOnclick();
        UnitySingleton<UIManager>.Instance.OpenUI<Ui_Vit>();
    }
    public void GoidBtnOnClick() {
        Singleton<GameManager>.Instance.BttonOnclick();
          UnitySingleton<UIManager>.Instance.OpenUI<Ui_EnterTiXian>();
    }

    public void playImageOnClick()
    {
        Singleton<GameManager>.Instance.BttonOnclick();
         UnitySingleton<UIManager>.Instance.OpenUI<Ui_EnterTiXian>();
    }
}
