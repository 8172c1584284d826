using System;

namespace GoogleMobileAds.Api
{
    // Contains information about a rewarded ad assets.
    public class Reward : EventArgs
    {

        // The reward type.
        public string Type { get; set; }

        // The reward amount.
        public double Amount { get; set; }
    }
}
