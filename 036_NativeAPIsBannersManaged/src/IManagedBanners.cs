using NativeAPIs.BannersManaged.SafeHandles;

namespace NativeAPIs.BannersManaged
{
    public interface IManagedBanners
    {
        /// <summary>
        /// Description: This function creates a banner library handle that is required for some of the following API calls
        /// </summary>
        /// <returns>IBannerSafeLibraryHandle instance for successful call to the function</returns>
        /// <exception cref="BannerComponentException">on failure to obtain library handle</exception>
        IBannerSafeLibraryHandle LoadLibrary();

        /// <summary>
        /// Description: This function frees the previously created banner library handle.
        /// </summary>
        /// <param name="bannerLibraryHandle">an instance of IBannerSafeLibraryHandle obtained from a call to LoadLibrary function</param>
        /// <exception cref="BannerComponentException">on failure to free the library</exception>
        void FreeLibrary(IBannerSafeLibraryHandle bannerLibraryHandle);

        /// <summary>
        /// Description: Creates a banner message based on a formatted string.
        /// </summary>
        /// <param name="bannerLibraryHandle">an instance of IBannerSafeLibraryHandle obtained from a call to LoadLibrary function</param>
        /// <param name="bannerString">the formatted string to be displayed within the banner</param>
        /// <param name="left">left x coordinate</param>
        /// <param name="top">top y coordinate for the frame</param>
        /// <param name="right">right x coordinate</param>
        /// <param name="framePixelIncrement">count of pixels to move the frame on each shift</param>
        /// <param name="iterations">number of iterations to display the banner</param>
        /// <returns>IBannerSafeHandle instance for a banner</returns>
        /// <exception cref="BannerComponentException">on failure to create the banner</exception>
        IBannerSafeHandle CreateBannerByFormattedString(
            IBannerSafeLibraryHandle bannerLibraryHandle,
            string bannerString,
            int left,
            int top,
            int right,
            int framePixelIncrement,
            int iterations);

        /// <summary>
        /// Description: This function removes the specified banner.
        /// </summary>
        /// <param name="bannerHandle">a banner handle to delete</param>
        /// <exception cref="BannerComponentException">on failure to delete the banner</exception>
        void DeleteBanner(IBannerSafeHandle bannerHandle);

        /// <summary>
        /// Description: This function starts the banner process for the passed in banner handle
        /// </summary>
        /// <param name="bannerHandle">a banner handle to start the banner process</param>
        /// <exception cref="BannerComponentException">on failure to start banner</exception>
        void StartBanner(IBannerSafeHandle bannerHandle);

        /// <summary>
        /// Description: This function stops the banner process for the passed in banner handle.
        /// </summary>
        /// <param name="bannerHandle">a banner handle to stop the banner process</param>
        /// <exception cref="BannerComponentException">on failure to stop banner</exception>
        void StopBanner(IBannerSafeHandle bannerHandle);

        /// <summary>
        /// Description: This function determines if the banner is currently running.
        /// </summary>
        /// <param name="bannerHandle">an instance of IBannerSafeHandle</param>
        /// <returns>true if banner is still running, otherwise false</returns>
        /// <exception cref="BannerComponentException">on failure to check banner</exception>
        bool IsBannerRunning(IBannerSafeHandle bannerHandle);

        /// <summary>
        /// Description: This function issues a blink command to the banner.
        /// </summary>
        /// <param name="banner">an instance of IBannerSafeHandle</param>
        /// <param name="onTime">time for flashing the banner</param>
        /// <param name="offTime">time for blacking out the banner</param>
        /// <exception cref="BannerComponentException">on failure to blink</exception>
        void BlinkBanner(IBannerSafeHandle banner, int onTime, int offTime);

        /// <summary>
        /// Description: This function updates the banner with a new string.
        /// </summary>
        /// <param name="bannerLibraryHandle">an instance of IBannerSafeLibraryHandle obtained from a call to LoadLibrary function</param>
        /// <param name="bannerHandle">an instance of IBannerSafeHandle for a banner</param>
        /// <param name="bannerText">the formatted string to be displayed within the banner</param>
        /// <exception cref="BannerComponentException">on failure to update the banner</exception>
        void UpdateBanner(IBannerSafeLibraryHandle bannerLibraryHandle, IBannerSafeHandle bannerHandle, string bannerText);
    }
}
