using System;

namespace GoogleMobileAds.Api
{
    // Event arguments passed when an ad fails to load.
    //
    // Also includes a message that explains the cause of the error.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        // Gets the error message for this event.
        public string Message { get; set; }
    }
}
