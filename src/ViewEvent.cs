/// <summary>
/// Names every UI event a view sends to its presenter through OnSendMessage; the object argument
/// carries any payload. LoadScene carries a bool, CameraChange and ControlChange carry int indexes,
/// the two volume events carry floats, and Game3 carries an int store-link index. Members take
/// default values in declaration order, so inserting one shifts the numbers of all that follow.
/// </summary>
public enum ViewEvent
{
    Sign,               //签到
    MoreGame,           //更多游戏
    Back,               //返回
    Next,               //下一页
    LoadScene,          //加载关卡
    Exit,               //退出游戏
    Rate,               //游戏评分
    Share,              //分享
    Rank,               //排名榜
    Achievement,        //成就
    Set,                //设置

    FreeCoins,          //免费金币
    FreeTickets,        //免费门票

    Gear,               //车辆UI事件-齿轮事件
    Game1,
    Game2,
    Game3,
    PreCar,             //切换上一辆车
    NextCar,            //切换下一辆车
    BuyCar,             //购买车辆
    Sound,              //音乐开关      设置
    Blur,               //模糊开关      

    CameraChange,       //设置摄像机
    ControlChange,      //设置控制按钮
    MusicVolueChange,   //设置音乐声音大小
    SoundVolueChange,   //设置音效声音大小
    PositionChange,     //设置UI操作位置
    Locked,             //关卡锁/地图锁
    SelectedLevel,      //选择关卡
    SelectedMap,        //选择地图
    Resume,             //继续游戏
    Restart,            //重新开始
    Menu,               //菜单
    Left,               //向左按钮
    Right,              //向右按钮
    Brake,              //刹车按钮
    Pause,              //暂停按钮
    Full,               //全屏按钮

}
