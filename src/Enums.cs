public enum InputType
{
    Mobile, Keyboard
}


public enum IndicatorsOn
{
    Off, Right, Left, All
}

public enum PointType
{
    Hide, Top, Free, BombBreak, PlayerPos, Medical
}

public enum AdGetType
{
    Coins,
    Tickets
}

/// <summary>
/// 相机类型
/// </summary>
public enum CameraType
{
    Left,
    Right,
    Center,
    Back,
    Forward
}

/// <summary>
/// 汽车等级
/// </summary>
public enum CarLevel
{
    C,
    B,
    A,
    S,
    AnyCar
}


/// <summary>
/// 玩家状态
///（玩家的状态编号 在界面切换中使用）
/// </summary>
public enum GameState
{
    HOME,
    CARSSELECT,
    /// <summary>
    /// The pause menu sets this state when it opens.
    /// </summary>
    PAUSE,
    OVER,
    PLAY,
    LEVEL
}


/// <summary>
/// 游戏模式 选择的关卡
/// </summary>
public enum GameMode
{
    /// <summary>
    /// Values follow declaration order from 0, so reordering members changes their numbers.
    /// </summary>
    Classics,      //经典模式 
    WeedOut,   //淘汰赛
    LimitTime,     //限时赛
    OneVsOne,      //单挑赛
    SprintTime   //竞速赛    
}

/// <summary>
/// 游戏状态
/// </summary>
public enum GameStateWLT
{
    NONE,  //控制器绷定
    MENU,//关卡场景游戏
    EXIT,//退出游戏
    PAUSE, //暂停游戏
    GAMEPLAY,//进入游戏
    GAMEOVER //游戏结束
}

public enum BehaviorType
{
    Simulator,
    Racing,
    SemiArcade,
    Drift,
    Fun,
    Custom
}
