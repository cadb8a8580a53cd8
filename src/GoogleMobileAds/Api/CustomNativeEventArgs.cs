using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Event data carrying the custom native template ad involved.
    /// </summary>
    public class CustomNativeEventArgs : EventArgs
    {
        //gets the native custom ad.
        public CustomNativeTemplateAd nativeAd
        {
            get;
            set;
        }
    }
}
