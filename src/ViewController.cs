using UnityEngine;

/// <summary>
/// Members count up from Sign = 0. Inserting or reordering members changes the number of every
/// later member.
/// </summary>
public enum ViewEvent//其他外部事件
{
    Sign,//签到
    MoreGame,//更多游戏
    Back, //返回
    Next, //下一个
    LoadScene,//开始游戏
    Exit,//退出
    Rate,//评价
    Share,//分享
    Rank, //排行榜
    Achievement,//成就
    Set, //设置
    FreeCoins,//免费金币
    FreeTickets,//免费钻石
    OpenShop,//打开商店
    Shop,//商店
    Game1,
    Game2,
    Game3,
    ShowSign,
    //汽车视图的外部事件
    PreCar,//上一个汽车
    NextCar,
    BuyCar,
    ShowColor,
    ChangeColor,
    ColorRest,
    ApplyColor,//改变颜色
    Upgrade,//升级

    Bonus,
    Sound,//音效
    Blur,//边框
    CameraChange,//改变camera
    ControlChange, //改变控制器
    MusicVolueChange, //音乐滚动条数值
    SoundVolueChange, //声效滚动条数值
    GroyChange, //陀螺仪设置
    Locked,//解锁关卡

    //关卡选择界面的外部事件
    SelectedLevel,
    SelectedMap,
    Resume,
    Restart,
    Menu,

    Left,
    Right,
    Brake,
    Pause,
    Full,
}

//T:指PresenterMono的派生类
//T2：指ViewMono的派生类

public class ViewPresenterMono<T, T2> : MonoBehaviour
    where T2 : ViewMono
{
    ///事件实例
    public static T Instance;

    public T2 ViewComponent;

    /// <summary>
    /// The view must be on the same GameObject. Otherwise GetComponent returns null and InitPanel
    /// throws when subscribing.
    /// </summary>
    protected virtual void Awake()
    {
        ViewComponent = gameObject.GetComponent<T2>();

        // A later Awake on another object of type T replaces this static reference.
        Instance = GetComponent<T>();

        //捆绑
        InitPanel();
    }


    //捆绑方法
    protected virtual void InitPanel()
    {
        // Subscribed once per Awake; from then on, every event the view sends reaches Execute.
        ViewComponent.OnSendMessage += Execute;
    }

    // 分发方法
    protected virtual void Execute(ViewEvent ve, object o)
    {
    }


    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }
}
