namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is required for forwarding native callbacks to C# event handlers.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Each method raises the matching C# ad event from a native callback.
        /// </summary>
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}
