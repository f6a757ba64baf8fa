/*
 * Holds per-type achievement progress built from the achievement database. The constructor groups
 * every configured record by Type and keeps its ids. It takes GroupId as the level cap, and it
 * starts progress at 0 and level at 1. AddAchievement adds to progress, and upgrade raises the
 * level, clamping at the cap and marking the type finished. Both methods save the whole object
 * through the game data manager at once.
 */
using System;
using System.Collections.Generic;
using Tool.Database;

[Serializable]
public class AchievementBase
{
	public List<string> keyList = new List<string>();
	/// <summary>
	/// 成就类型  每种成就击破  list  [1,2,3,4]
	/// </summary>
    public Dictionary<string, List<int>> dic = new Dictionary<string, List<int>>();

    /// <summary>
    /// 成就领取完之后会加1
    /// </summary>
    public Dictionary<string, int> AchievementDic = new Dictionary<string, int>();

    /// <summary>
    /// 成就领取等级 会加up
    /// </summary>
    public Dictionary<string, int> AchievementCountDic = new Dictionary<string, int>();

    /// <summary>
    /// 当前成就是否最大等级
    /// </summary>
    public Dictionary<string, bool> IsWinAchievement = new Dictionary<string, bool>();

    public Dictionary<string, int> naxAchievement = new Dictionary<string, int>();

    public AchievementBase()
    {
        var datas = Singleton<ConfigDataManager>.Instance.GetDatabase<AchievementDatabase>().FindAll();
        for (int i = 0; i < datas.Count; i++)
        {
			if (!dic.ContainsKey(datas[i].Type))
			{
				dic.Add(datas[i].Type,new List<int> { datas[i].Id });
				naxAchievement[datas[i].Type] = datas[i].GroupId;
			}else
			{
				dic[datas[i].Type].Add(datas[i].Id);
			}
			// This is overwritten for every record, so a type's cap is the GroupId of its last
			// record in FindAll order.
			naxAchievement[datas[i].Type] = datas[i].GroupId;
            IsWinAchievement[datas[i].Type] = false;
        }
		foreach (var item in dic)
		{
			AchievementDic[item.Key] = 0;
            AchievementCountDic[item.Key] = 1;
			keyList.Add(item.Key);
		}
    }

    //  成就最大等级  
    public void upgrade(string key)
    {
        AchievementCountDic[key] += 1;
        // Example with a cap of 3: level 3 becomes 4, which is greater than 3, so the type is
        // marked finished and the level is set back to 3; any later call repeats this.
        if (AchievementCountDic[key] > naxAchievement[key])
        {
            IsWinAchievement[key] = true;
            AchievementCountDic[key] = naxAchievement[key];
        }

        Singleton<GameDataManager>.Instance.SaveAchievementBase();
    }

    //做成就
    public void AddAchievement(string key, int num)
    {
        AchievementDic[key] += num;
        Singleton<GameDataManager>.Instance.SaveAchievementBase();
    }
}
