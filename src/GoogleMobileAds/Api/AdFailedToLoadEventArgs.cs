using System;

namespace GoogleMobileAds.Api
{
    /// Event args passed in a failed to load ad event.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Message stays null until a caller sets it.
        /// </summary>
        public AdFailedToLoadEventArgs()
        {
        }
        /// Gets a human readable message describing the error that occurred.
        public string Message {
            get; set;
        }

    }
}
