/*
 * Gender values; Unknown comes first, so an unset field reads as Unknown.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
