namespace Tool.Database
{
    /// <summary>
    /// 每日任务表的一行
    /// </summary>
    public class TaskData
    {
        /// <summary>
        /// 任务编号
        /// </summary>
        public int TaskID;
        /// <summary>
        /// 任务类型（TaskType）
        /// </summary>
        public int Type;
        /// <summary>
        /// 任务描述的多语言键，{0} 为目标数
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
    /// 每日任务表
    /// </summary>
    public class TaskDatabase : Database<TaskData>
    {
    }
}
