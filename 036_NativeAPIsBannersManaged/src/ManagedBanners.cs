/*
 * Wraps the native banner library behind handle objects. Every method that takes a handle first
 * checks it is the concrete wrapper type and neither invalid nor closed. It then passes the raw
 * pointer to the matching native call and turns any nonzero result into a
 * BannerComponentException, using ComponentName as the sender. LoadLibrary comes first: its
 * library handle feeds CreateBannerByFormattedString and UpdateBanner. The banner handle from
 * creation then feeds the start, stop, running, blink and delete calls.
 */
using System.Runtime.ConstrainedExecution;
using System.Security;
using Core.Utility;
using NativeAPIs.BannersManaged.Errors;
using NativeAPIs.BannersManaged.Native;
using NativeAPIs.BannersManaged.SafeHandles;
using NativeAPIs.Shared.Banners;

namespace NativeAPIs.BannersManaged
{
    public class ManagedBanners : IManagedBanners
    {
        public IBannerSafeLibraryHandle LoadLibrary()
        {
            // A nonzero code throws here, before any wrapper is built, so a failed load never
            // returns a handle object.
            NativeBannersWrapper.BannerLoad(out var bannerLibraryHandle).ThrowIfError(ComponentName);

            // The raw pointer is handed to a new wrapper through SetSafeHandle; callers only ever
            // see the wrapper.
            var result = new BannerSafeLibraryHandle();
            result.SetSafeHandle(bannerLibraryHandle);

            return result;
        }

        public void FreeLibrary(IBannerSafeLibraryHandle bannerLibraryHandle)
        {
            // The pattern rejects null, any other implementation of the interface, and invalid or
            // closed wrappers, all before native code runs.
            if (bannerLibraryHandle is not BannerSafeLibraryHandle handle || handle.IsInvalid || handle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(FreeLibrary));
            }

            NativeBannersWrapper.BannerFree(handle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public IBannerSafeHandle CreateBannerByFormattedString(IBannerSafeLibraryHandle bannerLibraryHandle, string bannerString, int left, int top, int right, int framePixelIncrement, int iterations)
        {
            if (bannerLibraryHandle is not BannerSafeLibraryHandle handle || handle.IsInvalid || handle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(CreateBannerByFormattedString));
            }

            // The text is checked before its length is read in the call below.
            ValueGuard.ThrowIfNullOrEmpty(bannerString, nameof(bannerString));

            // The length is two bytes per character plus one extra character for the terminator,
            // so "HI" gives (2+1)*2 = 6. The native parameters named unsupported_YInc and
            // unsupported_periodInMilliseconds always receive 0 and 1.
            NativeBannersWrapper.BannerCreateByFormattedString(
                    handle.DangerousGetHandle(),
                    bannerString,
                    (bannerString.Length + 1) * 2,
                    left,
                    top,
                    right,
                    framePixelIncrement,
                    0, // not supported
                    1,
                    iterations,
                    out var bannerHandle)
                .ThrowIfError(ComponentName);

            // The new banner pointer is wrapped the same way as the library pointer in
            // LoadLibrary.
            var result = new BannerSafeHandle();
            result.SetSafeHandle(bannerHandle);

            return result;
        }

        public void DeleteBanner(IBannerSafeHandle bannerHandle)
        {
            if (bannerHandle is not BannerSafeHandle handle || handle.IsInvalid || handle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(DeleteBanner));
            }

            NativeBannersWrapper.BannerDelete(handle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void StartBanner(IBannerSafeHandle bannerHandle)
        {
            if (bannerHandle is not BannerSafeHandle handle || handle.IsInvalid || handle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(StartBanner));
            }

            NativeBannersWrapper.BannerStart(handle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void StopBanner(IBannerSafeHandle bannerHandle)
        {
            if (bannerHandle is not BannerSafeHandle handle || handle.IsInvalid || handle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(StopBanner));
            }

            NativeBannersWrapper.BannerStop(handle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public bool IsBannerRunning(IBannerSafeHandle bannerHandle)
        {
            if (bannerHandle is not BannerSafeHandle handle || handle.IsInvalid || handle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(IsBannerRunning));
            }

            NativeBannersWrapper.BannerIsRunning(handle.DangerousGetHandle(), out var isRunning)
                .ThrowIfError(ComponentName);

            // Only exactly 1 maps to true; 0 or any other value gives false.
            return isRunning == 1;
        }

        public void BlinkBanner(IBannerSafeHandle bannerHandle, int onTime, int offTime)
        {
            if (bannerHandle is not BannerSafeHandle handle || handle.IsInvalid || handle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(BlinkBanner));
            }

            NativeBannersWrapper.BannerBlink(handle.DangerousGetHandle(), onTime, offTime).ThrowIfError(ComponentName);
        }

        public void UpdateBanner(IBannerSafeLibraryHandle bannerLibraryHandle, IBannerSafeHandle bannerHandle, string bannerText)
        {
            // Both handle checks throw the same exception with the same method name, so the
            // message does not say which handle failed.
            if (bannerLibraryHandle is not BannerSafeLibraryHandle libraryHandle || libraryHandle.IsInvalid || libraryHandle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(UpdateBanner));
            }

            if (bannerHandle is not BannerSafeHandle handle || handle.IsInvalid || handle.IsClosed)
            {
                throw new InvalidBannerHandleException(nameof(UpdateBanner));
            }

            ValueGuard.ThrowIfNullOrEmpty(bannerText, nameof(bannerText));

            // The length uses the same rule as creation, (length + 1) * 2, so "ABC" gives 8.
            NativeBannersWrapper.BannerUpdateByFormattedString(
                    libraryHandle.DangerousGetHandle(),
                    handle.DangerousGetHandle(),
                    bannerText,
                    (bannerText.Length + 1) * 2)
                .ThrowIfError(ComponentName);
        }

        /// <summary>
        /// This takes the runtime type's full name, so a subclass reports its own name as the
        /// sender in every exception.
        /// </summary>
        public string ComponentName => GetType().FullName;
    }
}
