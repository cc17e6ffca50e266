/*
 * How Chartboost treats the system status bar while an ad shows. Ignore is value 0 and so the
 * default.
 */
namespace ChartboostSDK
{
//CBStatusBarBehaviour
public enum CBStatusBarBehavior
{
    Ignore,             //当点击显示广告时，<i> Ignore </ i>行为隐藏Android系统栏。有关详细信息，请点击此处。默认值 （iOS和Android）
    RespectButtons,     //当[Respect&Buttons]行为隐藏Android系统状态栏时，<i> Respect &按钮</ i>会显示按钮。（适用安卓）
    Respect,            //[Respect]行为隐藏iOS状态栏。（适用安卓）
}
}
