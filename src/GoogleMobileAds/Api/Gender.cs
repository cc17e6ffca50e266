/*
 * Gender values in the ads API. Unknown is 0, so it is the default.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown, Male, Female
    }
}
