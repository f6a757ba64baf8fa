namespace Tool.Database
{
    /// <summary>
    /// 七日签到表的一行
    /// </summary>
    public class SignData
    {
        /// <summary>
        /// 第几天，从1开始
        /// </summary>
        public int DateID;
        /// <summary>
        /// 天数文字的多语言键，{0} 为第几天
        /// </summary>
        public string DateName;
        /// <summary>
        /// 奖励金币
        /// </summary>
        public int Num;
    }

    /// <summary>
    /// 七日签到表
    /// </summary>
    public class SignDatabase : Database<SignData>
    {
    }
}
