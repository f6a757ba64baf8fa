namespace Tool.Database
{
    /// <summary>
    /// 成就表的一行：同一类型按 GroupId 从小到大分级
    /// </summary>
    public class AchievementData
    {
        /// <summary>
        /// 成就编号
        /// </summary>
        public int Id;
        /// <summary>
        /// 成就类型（AchievementTpye 的名字）
        /// </summary>
        public string Type;
        /// <summary>
        /// 等级，从1开始
        /// </summary>
        public int GroupId;
        /// <summary>
        /// 图标名
        /// </summary>
        public string Icon;
        /// <summary>
        /// 标题的多语言键
        /// </summary>
        public string Title;
        /// <summary>
        /// 描述的多语言键，{0} 为目标数
        /// </summary>
        public string Des;
        /// <summary>
        /// 目标数
        /// </summary>
        public int Target;
        /// <summary>
        /// 奖励金币
        /// </summary>
        public int RewardNum;
    }

    /// <summary>
    /// 成就表
    /// </summary>
    public class AchievementDatabase : Database<AchievementData>
    {
    }
}
