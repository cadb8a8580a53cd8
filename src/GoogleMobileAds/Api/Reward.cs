using System;

namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Reward from an ad; Amount is a double, so it may be fractional.
  /// </summary>
  public class Reward : EventArgs
  {

    // Gets the type of the reward.
    public string Type
    {
      get;
      set;
    }

    // Gets the reward amount.
    public double Amount
    {
      get;
      set;
    }
  }
}
