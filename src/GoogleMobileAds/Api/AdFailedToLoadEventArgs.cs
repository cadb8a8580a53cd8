using System;

namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Event data for a failed ad request; Message holds the reason.
  /// </summary>
  public class AdFailedToLoadEventArgs : EventArgs
  {

    // Gets the error message.
    public string Message
    {
      get;
      set;
    }
  }
}
