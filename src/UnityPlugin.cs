/*
 * Offers event methods for clicks, passes, mission start, finish, failure and purchases, and is
 * attached at runtime to the AppStart object through CreatePlugin.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
public class UnityPlugin : MonoBehaviour
{
    public bool m_bInit = true;
    private bool m_IsReady = true;
	private float m_Timer;

    protected virtual void Awake()
	{
	}

    protected virtual void Start()
    {
    }

    

    public static UnityPlugin CreatePlugin()
    {

        // Needs AppStart.Instance already set by AppStart's Awake, or this throws a null
        // reference.
        return AppStart.Instance.gameObject.AddComponent<UnityPlugin>();

    }

    
	/// <summary>
	/// 可用于统计关卡失败率
	/// </summary>
	/// <param name="eventname"></param>
	/// <param name="paramMission"></param>
	public void DoEventClick(string eventname, string paramMission = "")
    {
        Dictionary<string, string> jsonParam = new Dictionary<string, string>();
        // When paramMission is omitted, the stored value is an empty string.
        jsonParam.Add("missionID", paramMission);
    }

	/// <summary>
	/// 可用于统计关卡平均星级
	/// </summary>
	/// <param name="eventname"></param>
	/// <param name="paramMission"></param>
	/// <param name="paramStar"></param>
	public void DoEventPass(string eventname, string paramMission, string paramStar)
    {
        Dictionary<string, string> jsonParam = new Dictionary<string, string>();
        // A mission "3" passed with star "2" gives the value "mission_3_2".
        jsonParam.Add("missionPassStarCount", "mission_" + paramMission+"_"+ paramStar);
    }

    /// <summary>
	/// 可用于统计关卡失败率
	/// </summary>
	/// <param name="missionID"></param>
	public void DoStartMission(string missionID)
    {
    }

	/// <summary>
	/// 关卡结束
	/// </summary>
	/// <param name="missionID">关卡编号</param>
	public void DoFinishMission(string missionID)
    {
    }

    public void DoMissionFail(string missionID)
    {
    }

    public void DoBuy(string productId, int productCount, double payPrice)
    {
    }
}
