using System;

namespace GoogleMobileAds.Api
{
    // Indicates the Android Ad failed to load event.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        // The error message.
        public string Message { get; set; }
    }
}
