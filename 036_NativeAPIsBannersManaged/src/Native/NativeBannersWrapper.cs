/*
 * Declares the native banner DLL entry points. Each one returns a BannerErrorCode, where zero
 * means success, and hands handles and flags back through out parameters. Pointers are raw IntPtr
 * values here; ManagedBanners wraps them in handle objects.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using NativeAPIs.BannersManaged.Errors;

namespace NativeAPIs.BannersManaged.Native
{
    internal class NativeBannersWrapper
    {
        /// <summary>
        /// Resolved by name when the first declared function is called, so a missing DLL fails at
        /// that call rather than at startup.
        /// </summary>
        private const string DllLocation = "BannerDll.dll";

        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerLoad(
            out IntPtr bannerLibraryHandle);

        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerFree(
            IntPtr bannerLibraryHandle);

        /// <summary>
        /// stringLength is a byte count the caller computes; the two unsupported parameters are
        /// filled with fixed values by the caller.
        /// </summary>
        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerCreateByFormattedString(
            IntPtr bannerLibraryHandle,
            string bannerString,
            int stringLength,
            int left,
            int top,
            int right,
            int framePixelTransitionIncrement,
            int unsupported_YInc,
            int unsupported_periodInMilliseconds,
            int iterations,
            out IntPtr bannerHandle);

        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerDelete(
            IntPtr bannerHandle);

        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerStart(
            IntPtr bannerHandle);

        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerStop(
            IntPtr bannerHandle);

        /// <summary>
        /// The running state comes back as an int rather than a bool; the caller treats only 1 as
        /// running.
        /// </summary>
        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerIsRunning(
            IntPtr bannerHandle,
            out int isRunning);

        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerBlink(
            IntPtr bannerHandle,
            int onTime,
            int offTime);

        /// <summary>
        /// Updating needs both the library pointer and the banner pointer, in that order.
        /// </summary>
        [DllImport(DllLocation, CharSet = CharSet.Auto)]
        internal static extern BannerErrorCode BannerUpdateByFormattedString(
            IntPtr bannerLibraryHandle,
            IntPtr bannerHandle,
            string bannerString,
            int stringLength);
    }
}
