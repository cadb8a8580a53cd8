/*
 * Declares the gender values and the single native ad kind, a custom template.
 */
using UnityEngine;
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
    public enum NativeAdType
    {
        CustomTemplate
    }
}
