namespace Tool.Database
{
    /// <summary>
    /// 挑战表的一行：挑战等级不超过 Range 时可以抽到这一行
    /// </summary>
    public class ChallengeLevelConfigData
    {
        /// <summary>
        /// 运算数个数：2 或 3
        /// </summary>
        public int OpNum;
        /// <summary>
        /// 第一个数的范围 [最小值, 最大值)
        /// </summary>
        public int[] FirstItem;
        /// <summary>
        /// 第二个数的范围 [最小值, 最大值)
        /// </summary>
        public int[] SecondItem;
        /// <summary>
        /// 第三个数的范围 [最小值, 最大值)，三个运算数时使用
        /// </summary>
        public int[] ThirdItem;
        /// <summary>
        /// 答题方式：0 四选一，1 判断对错
        /// </summary>
        public int AsType;
        /// <summary>
        /// 计时方式：0 整关一个计时，1 每题重新计时
        /// </summary>
        public int Type;
        /// <summary>
        /// 限时（秒）
        /// </summary>
        public int Time;
        /// <summary>
        /// 可用的运算符编号（GameOptType）
        /// </summary>
        public int[] Operation;
        /// <summary>
        /// 抽取权重
        /// </summary>
        public int Weight;
        /// <summary>
        /// 挑战等级上限
        /// </summary>
        public int Range;
    }

    /// <summary>
    /// 挑战表
    /// </summary>
    public class ChallengeLevelConfigDatabase : Database<ChallengeLevelConfigData>
    {
    }
}
