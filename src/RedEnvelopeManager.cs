/*
 * Decides by per-attempt chance tables whether a red envelope appears, and forwards claim and open
 * requests to SDKManager through listener objects. It also keeps withdrawal and daily claim
 * records in GameDataManager's useRedBase. Probability picks a percentage from p1List or p2list by
 * attempt count, with IsCleamRed choosing the table, and IsRedPack rolls against it while storing
 * the chance used and a text describing the result. Claim and open calls report back only through
 * the callbacks passed in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RedEnvelopeManager : UnitySingleton<RedEnvelopeManager>
{


    /// <summary>
    /// Chance tables in percent, indexed by attempt. p1List needs at least 4 entries and p2list at
    /// least 9.
    /// </summary>
    public List<int> p1List = new List<int>();
    public List<int> p2list = new List<int>();
    public bool isFirstGetRedPacket;
    public int ReturnRedNum;
    public int claimGoid;
    /// <summary>
    /// Attempt counter raised by each Probability call and never reset in this class.
    /// </summary>
    public int ProbabilityCount;
    public int gailv;
    public string tipNamel = "";
    public int instansVideoNum;
    public bool IsCleamRed=true;



    public void CheckIsGeneratePacket()
    {
        UnitySingleton<SDKManager>.Instance.isEnabled("");
    }
        
    #region 领取红包
    public void ClaimRedPacket(Action<bool, int, int, bool, int> ClaimMultipleSuccess, Action failure)
    {
        // Passes the player's level cast to int and an empty account string.
        int level = (int)GameDataManager.Instance.playerDate.mLevel;
        ClaimMultipleRedEnvelopeListener listen = new ClaimMultipleRedEnvelopeListener();
        listen.OnSuccess = ClaimMultipleSuccess;
        listen.Failure = failure;
        string account = "";
        SDKManager.Instance.claimMultipleRedEnvelope(level, account, listen, "");
    }
    #endregion
    #region 开启红包
    public void openRedEnvelope(Action<int, int> success, Action failue)
    {
        OpenRedEnvelopeListener openListener = new OpenRedEnvelopeListener();
        openListener.OnSuccess = success;
        openListener.OnFailure = failue;
        SDKManager.Instance.openRedEnvelope(openListener, "");
    }
    #endregion
    #region 开启2倍红包
    public void openRedEnvelopedouble(Action<int, int> success, Action failue)
    {
        AppDoubleRedEnvelopeListener openDoubleListener = new AppDoubleRedEnvelopeListener();
        openDoubleListener.OnSuccess = success;
        openDoubleListener.OnFailure = failue;
        SDKManager.Instance.openRedEnvelopedouble(openDoubleListener, "");
    }
    #endregion

    public void ShowMoney(int amount, int balance)
    {

    }


    #region 概率方法
    /// <summary>
    /// 概率方法
    /// </summary>
    /// <param name="isfour">是否生成四个红包</param>
    /// <returns></returns>
    public bool Probability(bool isfour)
    {
        // The counter rises even when isfour is false, so skipped attempts still move later calls
        // along the table.
        ProbabilityCount++;
        if (!isfour) 
        {
            gailv = 0;
            tipNamel = "";
            return false;
        }

        // With IsCleamRed, the fourth entry covers the fourth and every later attempt.
        if (IsCleamRed) 
        {
            if (ProbabilityCount == 1)
            {
                return IsRedPack(p1List[0]);
            }
            else if (ProbabilityCount == 2)
            {
                return IsRedPack(p1List[1]);
            }
            else if (ProbabilityCount == 3)
            {
                return IsRedPack(p1List[2]);
            }
            else if (ProbabilityCount >= 4)
            {
                return IsRedPack(p1List[3]);
            }
        }
        // In the second table, the ninth entry covers every attempt past eight.
        if (ProbabilityCount == 1)
        {
            return IsRedPack(p2list[0]);
        }
        else if (ProbabilityCount == 2)
        {
            return IsRedPack(p2list[1]);
        }
        else if (ProbabilityCount == 3)
        {
            return IsRedPack(p2list[2]);
        }
        else if (ProbabilityCount == 4)
        {
            return IsRedPack(p2list[3]);
        }
        else if (ProbabilityCount == 5)
        {
            return IsRedPack(p2list[4]);
        }
        else if (ProbabilityCount == 6)
        {
            return IsRedPack(p2list[5]);
        }
        else if (ProbabilityCount == 7)
        {
            return IsRedPack(p2list[6]);
        }
        else if (ProbabilityCount == 8)
        {
            return IsRedPack(p2list[7]);
        }
        else if (ProbabilityCount > 8)
        {
            return IsRedPack(p2list[8]);
        }
        return false;
    }
    #endregion

    #region 是否生成红包
    /// <summary>
    /// 是否生成红包
    /// </summary>
    /// <param name="ProbabilityNum">概率</param>
    public bool IsRedPack(int ProbabilityNum)
    {
        // Rom lies in 0 to 99, and the roll succeeds when the chance is above it: 30 passes for 30
        // of the 100 values, 0 never passes, and 100 or more always passes.
        int Rom = UnityEngine.Random.Range(0, 100);
        gailv = ProbabilityNum;
        string namel = "";
        namel = "第二套逻辑：";
        if (IsCleamRed) 
        {
            namel = "第一套逻辑：";
        }
        if (ProbabilityNum > Rom)
        {
            // The text records which table set was used, the result, the chance, the roll and the
            // SDK's unopened-envelope check.
            tipNamel = namel + true.ToString() + "=概率:" + ProbabilityNum + "===随机数：" + Rom + "=sdk是否有红包："+ SDKManager.Instance.hasUnopenedRedEnvelope("");
            return true;
        }
        else
        {
            tipNamel = namel + false.ToString() + "=概率:" + ProbabilityNum + "===随机数：" + Rom + "=sdk是否有红包：" + SDKManager.Instance.hasUnopenedRedEnvelope("");
            return false;
        }
    }
    #endregion


    #region 提现记录
    public void AddRecord(string timeName, string goidName)
    {
        TiXianDate date = new TiXianDate();
        date.TimeName = timeName;
        date.GoidName = goidName;
        // Appends a withdrawal record and saves the red envelope file at once.
        GameDataManager.Instance.useRedBase.tixianList.Add(date);
        GameDataManager.Instance.SaveUseRedBase();
    }
    #endregion
    #region 记录每天领取红包记录
    /// <summary>
    /// 记录每天领取红包记录
    /// </summary>
    /// <param name="dateTimeName">日期</param>
    /// <param name="tipname">名字</param>
    /// <param name="goidname">红包金额</param>
    public void AddRedDate(string dateTimeName, string tipname, string goidname)
    {
        RedDate date = new RedDate();
        date.dateTimeName = dateTimeName;
        date.TipName = tipname;
        date.GoidName = goidname;
        // Unlike AddRecord, this does not save; the entry reaches disk only on a later
        // SaveUseRedBase.
        GameDataManager.Instance.useRedBase.AddRedDate(date);
    }
    #endregion
}
