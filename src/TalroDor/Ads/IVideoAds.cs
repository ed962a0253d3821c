namespace TalroDor.Ads
{
    /// <summary>
    /// Non-rewarded video ads with open and close notifications.
    /// </summary>
    public interface IVideoAds : IIBase
    {
        /// <summary>
        /// Check if the video is ready.
        /// </summary>
        bool IsReadyVideoAds();

        /// <summary>
        /// Cache the video.
        /// </summary>
        void CacheVideoAds();

        /// <summary>
        /// Show the video.
        /// </summary>
        void ShowVideoAds();

        /// <summary>
        /// Notifies that the video interstitial was opened.
        /// </summary>
        void NotifyVideoInterstitialOpened();

        /// <summary>
        /// Notifies that the video interstitial was closed.
        /// </summary>
        void NotifyVideoInterstitialClosed();
    }
}
