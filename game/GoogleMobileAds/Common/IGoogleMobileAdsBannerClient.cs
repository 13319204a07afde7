namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// This interface defines the behaviors of the bridge objects for banners on iOS and Android.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Ad position.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on the UI.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view from the UI.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
