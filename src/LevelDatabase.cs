namespace Tool.Database
{
    /// <summary>
    /// 关卡表的一行：日历上的一天就是一关
    /// </summary>
    public class LevelData
    {
        /// <summary>
        /// 关卡编号，按日期顺序从1开始
        /// </summary>
        public int ID;
        /// <summary>
        /// 月份
        /// </summary>
        public int Month;
        /// <summary>
        /// 日期
        /// </summary>
        public int Date;
        /// <summary>
        /// 称号图片名，空字符串表示这一天没有称号
        /// </summary>
        public string HonorName;
        /// <summary>
        /// 节日图标名，空字符串表示普通关卡；"ui_Cat" 为招财猫节日
        /// </summary>
        public string HonorIcon;
        /// <summary>
        /// 当月背景图片名
        /// </summary>
        public string BackGround;
        /// <summary>
        /// 关卡提示文字的多语言键
        /// </summary>
        public string Text;
        /// <summary>
        /// 题目数量
        /// </summary>
        public int TpNum;
        /// <summary>
        /// 限时（秒）
        /// </summary>
        public int Time;
        /// <summary>
        /// 运算数个数：2 或 3
        /// </summary>
        public int OpNumMax;
        /// <summary>
        /// 运算数最小值（包含）
        /// </summary>
        public int min;
        /// <summary>
        /// 运算数最大值（不包含）
        /// </summary>
        public int max;
        /// <summary>
        /// 答题方式：0 四选一，1 判断对错
        /// </summary>
        public int AsType;
        /// <summary>
        /// 计时方式：0 整关一个计时，1 每题重新计时
        /// </summary>
        public int Type;
        /// <summary>
        /// 可用的运算符编号（GameOptType）
        /// </summary>
        public int[] Operation;
    }

    /// <summary>
    /// 关卡表
    /// </summary>
    public class LevelDatabase : Database<LevelData>
    {
    }
}
