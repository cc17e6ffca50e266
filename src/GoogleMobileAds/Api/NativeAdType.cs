/*
 * Native ad kinds. CustomTemplate, value 0, is the only member.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
