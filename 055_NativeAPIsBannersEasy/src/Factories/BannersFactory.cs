using Core.Utility;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;

using NativeAPIs.BannersEasy.Models;
using NativeAPIs.BannersManaged;
using NativeAPIs.BannersManaged.SafeHandles;
using NativeAPIs.Shared.Banners.Interfaces;

using System;

namespace NativeAPIs.BannersEasy.Factories
{
    public class BannersFactory : IBannersFactory, IDisposable
    {
        private readonly IManagedBanners                    managedBanners;
        private readonly IEventWaitHandleService            eventWaitHandleService;
        private          BannerSafeLibraryHandle?           bannerLibraryHandle;
        private readonly object                             synchronisationObject = new object();

        public BannersFactory(IManagedBanners managedBanners, IEventWaitHandleService eventWaitHandleService)
        {
            this.managedBanners         = managedBanners;
            this.eventWaitHandleService = eventWaitHandleService;
        }

        //General Functions
        /// <summary>
        /// Initialize the native banner library.
        /// </summary>
        public void Initialise()
        {
            lock (synchronisationObject)
            {
                if (IsInitialised())
                {
                    throw new AlreadyInitialisedException(nameof(Initialise));
                }

                bannerLibraryHandle = managedBanners.LoadLibrary() as BannerSafeLibraryHandle;
                ValueGuard.ThrowIfNull(bannerLibraryHandle, nameof(bannerLibraryHandle));
            }
        }

        /// <summary>
        /// Create a banner with the given text string and parameters.
        /// </summary>
        /// <param name="bannerString">     The text in the banner. </param>
        /// <param name="left">             The left X coordinate in the display. </param>
        /// <param name="top">              The top Y coordinate in the display. </param>
        /// <param name="right">            The right X coordinate in the display. </param>
        /// <param name="pixelIncrement">   The pixel increment for scroll speed. </param>
        /// <param name="iterations">       The number of iterations to run the banner. </param>
        /// <param name="updatePeriod">     The period the update timer operates on. </param>
        /// <returns> New banner object. </returns>
        public IBanner CreateBanner(string bannerString, int left, int top, int right, int pixelIncrement, int iterations, TimeSpan updatePeriod)
        {
            lock (synchronisationObject)
            {
                if (!IsInitialised())
                {
                    throw new NotInitialisedException(nameof(Initialise));
                }

                IBannerSafeHandle bannerSafeHandle = managedBanners.CreateBannerByFormattedString(bannerLibraryHandle!, bannerString, left, top, right, pixelIncrement, iterations);

                return new Banner(bannerLibraryHandle!, bannerSafeHandle, eventWaitHandleService, managedBanners, bannerString, updatePeriod);
            }
        }

        /// <summary>
        ///     This method can be called when shutting down to perform cleanup.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            lock (synchronisationObject)
            {
                if (!IsInitialised())
                {
                    return;
                }

                managedBanners.FreeLibrary(bannerLibraryHandle!);
                bannerLibraryHandle?.SetHandleAsInvalid();
            }
        }

        /// <summary>
        /// Return whether the factory has been initialised.
        /// </summary>
        /// <returns> True if the factory object is initialised successfully, false otherwise. </returns>
        private bool IsInitialised()
        {
            return bannerLibraryHandle?.IsInvalid == false && bannerLibraryHandle?.IsClosed == false;
        }
    }
}
