using System;

namespace TalroDor.Ads
{
    public interface IInterstitial : IIBase
    {

        /// <summary>
        /// Check if the interstitial is ready.
        /// </summary>
        bool IsReadyInterstitial();
        /// <summary>
        /// Separate ready check for the start-up interstitial, kept apart from the regular one.
        /// </summary>
        bool IsReadyInterstitialStartup();

        /// <summary>
        /// Cache the interstitial.
        /// </summary>
        void CacheInterstitial();
        /// <summary>
        /// Caches the start-up interstitial separately from the regular interstitial.
        /// </summary>
        void CacheInterstitialStartup();

        /// <summary>
        /// Show the interstitial and do something when it finishes.
        /// </summary>
        /// <param name="succes">Do something when it finishes.</param>
        void ShowInterstitial(Action<bool> succes);
        /// <summary>
        /// The callback's bool reports the outcome when the start-up interstitial finishes.
        /// </summary>
        void ShowInterstitialStartup(Action<bool> succes);

        /// <summary>
        /// Pauses all the game functions and listeners necesary when a video or interstitial is opened.
        /// </summary>
        void NotifyInterstitialOpened();

        /// <summary>
        /// Deletes all the pause issues when an interstitial it is closed
        /// </summary>
        void NotifyInterstitialClosed();

    }
}
