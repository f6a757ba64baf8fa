namespace Tool.Database
{
    /// <summary>
    /// 抽奖表的一行
    /// </summary>
    public class DrawConfigData
    {
        /// <summary>
        /// 权重
        /// </summary>
        public int Probability;
        /// <summary>
        /// 奖励数量
        /// </summary>
        public int AwardNumber;
        /// <summary>
        /// 奖励类型：0 金币，1 体力
        /// </summary>
        public int AwardType;
        /// <summary>
        /// 宝箱播放的动画名
        /// </summary>
        public string SpineType;
    }

    /// <summary>
    /// 抽奖表
    /// </summary>
    public class DrawConfigDatabase : Database<DrawConfigData>
    {
    }
}
