/*
 * Reasons a Chartboost ad click can fail: a bad or unexpected URL, an age gate, or an internal
 * error.
 */
namespace ChartboostSDK
{
//CBClickError 点击错误枚举
public enum CBClickError
{
    UriInvalid,         //无效的URL。URL无效
    UriUnrecognized,    //无法识别的网址。点击的URL不在预期内（当使用URL前缀白名单时）
    AgeGateFailure,     //年龄等级失败。（已弃用)
    Internal,           //内部问题例如，Chartboost服务器错误阻止了点击。
}

}
