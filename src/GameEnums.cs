/// <summary>
/// 无参回调
/// </summary>
public delegate void Callback();

/// <summary>
/// 游戏模式
/// </summary>
public enum GameType
{
    Game,
    GameChallenge
}

/// <summary>
/// 运算符编号，与关卡表 Operation 一致
/// </summary>
public enum GameOptType
{
    ADD = 1,
    SUB = 2,
    MUL = 3,
    DIV = 4,
    EQUALS = 1000
}

/// <summary>
/// 每日任务类型，数值即任务表的 Type
/// </summary>
public enum TaskType
{
    Level = 0,
    Cat = 1,
    Draw = 2,
    Strength = 3,
    Task = 4
}

/// <summary>
/// 成就类型，名字即成就表的 Type
/// </summary>
public enum AchievementTpye
{
    Coins,
    Days,
    Level,
    Cat,
    Darw
}

/// <summary>
/// 界面层级，每层同时只有一个界面
/// </summary>
public enum LayerMenue
{
    START,
    LEVEL,
    BAR,
    GAME,
    Challenge,
    CHALLENGETIP,
    TASK,
    SINGIN,
    Rank,
    EnterTiXian,
    Tixian,
    Money,
    RED,
    END,
    ENDTIP,
    TIP
}

/// <summary>
/// 资源类型，每种一个文件夹
/// </summary>
public enum ResouceType
{
    UI,
    PrefabItem,
    Effect,
    Icon,
    IconNew,
    Decorate,
    audioIcon,
    Sound
}

/// <summary>
/// 按名字区分的计时器
/// </summary>
public enum TimeType
{
    levelbtn,
    redPack
}

namespace pk
{
    /// <summary>
    /// 红包种类
    /// </summary>
    public enum RedEnvelopeType
    {
        InGaming
    }
}
