/*
 * Holds a single ad type, CustomTemplate, which is also the zero default.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate = 0
    }
}
