using System;

namespace TalroDor.Ads
{
    /// <summary>
    /// Rewarded video ads; the callback's bool reports whether the video finished as required.
    /// </summary>
    public interface IRewardedVideo : IIBase
    {
        /// <summary>
        /// Check if the Rewarded Video  is ready.
        /// </summary>
        bool IsReadyRewardedVideo();

        /// <summary>
        /// Cache the Video.
        /// </summary>
        void CacheRewardedVideo();

        /// <summary>
        /// Shows the Rewarded Video and do something when it finishes.
        /// </summary>
        /// <param name="success">Do something when it finishes.</param>
        void ShowRewardedVideo(Action<bool> success);

      
    }
}
