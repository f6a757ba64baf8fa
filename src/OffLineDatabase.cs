namespace Tool.Database
{
    /// <summary>
    /// 招财猫表的一行：每个财运等级的收集时间和产出
    /// </summary>
    public class OffLineData
    {
        /// <summary>
        /// 财运等级，1 到 5
        /// </summary>
        public int FortuneID;
        /// <summary>
        /// 收集一次需要的秒数
        /// </summary>
        public int CollectionTime;
        /// <summary>
        /// 每次产出的金币
        /// </summary>
        public int Yield;
    }

    /// <summary>
    /// 招财猫表
    /// </summary>
    public class OffLineDatabase : Database<OffLineData>
    {
    }
}
