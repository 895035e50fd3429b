/*
 * Suppresses missing XML-comment warnings; lists gender values, with Unknown first so it is the
 * default.
 */
#pragma warning disable 1591

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
