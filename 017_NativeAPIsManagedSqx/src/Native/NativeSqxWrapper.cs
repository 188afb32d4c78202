/*
 * Declares the P/Invoke bindings through which managed code calls into sqxeasy.dll and
 * WCHelper.dll, plus one managed wrapper. Every import returns SqxErrorCode, and results come back
 * through out and ref parameters, so callers must check the returned code before trusting any
 * output. Handles pass from one call to the next: SQXLoad produces a library handle, the SQXOpen
 * variants produce a capture handle used by start, stop, resolution and caching calls, and
 * SQXStartStream produces a stream handle used by the cropping, jitter, transport and audio calls.
 * Several managed names bind one native export with different parameter shapes, so one entry point
 * can be called in more than one form.
 */
using NativeAPIs.ManagedSqx.Native.Enums;
using NativeAPIs.ManagedSqx.Seeking.Structs;
using NativeAPIs.ManagedSqx.Snapshot.Structs;
using NativeAPIs.ManagedSqx.Streaming;
using NativeAPIs.Shared.Windows;
using System;
using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Native.Delegates;

namespace NativeAPIs.ManagedSqx.Native
{
    /// <summary>
    /// Holds only static members; no state is kept between calls, so handle lifetimes belong
    /// entirely to the callers.
    /// </summary>
    internal class NativeSqxWrapper
    {
        /// <summary>
        /// Both library names are resolved by the runtime on the first call that uses them; if a
        /// library or an entry point cannot be found, that call throws instead of returning an
        /// SqxErrorCode.
        /// </summary>
        private const string DllLocation = "sqxeasy.dll";
        /// <summary>
        /// Only the codec-limit bindings load from this library; every other import goes to
        /// DllLocation.
        /// </summary>
        private const string WallControlHelperDllLocation = "WCHelper.dll";

        /// <summary>
        /// The handle returned here is the one SQXFree takes, and the codec-limit calls take a
        /// handle of the same IntPtr kind as their first argument.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXLoad", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXLoad(out IntPtr sqxLibraryHandle);

        [DllImport(DllLocation, EntryPoint = "SQXFree", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXFree(IntPtr sqxLibraryHandle);

        [DllImport(DllLocation, EntryPoint = "SQXGetDeviceTypes", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetDeviceTypes(out SqxDeviceType deviceType);

        /// <summary>
        /// CharSet.Unicode marshals the url string as UTF-16 with a null terminator.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXOpen", CharSet = CharSet.Unicode)]
        internal static extern SqxErrorCode SQXOpen(SqxDeviceType deviceType, string url, out IntPtr sqxOpenCaptureHandle);

        [DllImport(DllLocation, EntryPoint = "SQXOpenEx", CharSet = CharSet.Unicode)]
        internal static extern SqxErrorCode SQXOpenEx(NativeAPIs.ManagedSqx.Streaming.SqxDeviceOpenInfoEx deviceOpenInfoEx4, out IntPtr sqxOpenCaptureHandle);

        /// <summary>
        /// Takes the structure by value, so the native side reads a copy and cannot write results
        /// back into the caller's instance.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXOpenEx4", CharSet = CharSet.Unicode)]
        internal static extern SqxErrorCode SQXOpenEx4(SqxDeviceOpenInfoEx4 deviceOpenInfoEx4, out IntPtr sqxOpenCaptureHandle);

        /// <summary>
        /// The structure is passed by ref, so the native side can fill in the fields of the
        /// caller's instance before it is handed to SQXOpenEx4.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXInitAndSetDeviceOpenInfoEx4", CharSet = CharSet.Unicode)]
        internal static extern SqxErrorCode SQXInitAndSetDeviceOpenInfoEx4(ref SqxDeviceOpenInfoEx4 deviceOpenInfoEx4, ulong device, ulong deviceIndex, SolletroEncodeCodec codec, ulong rate, ulong width, ulong height);

        [DllImport(DllLocation, EntryPoint = "SQXClose", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXClose(IntPtr sqxOpenCaptureHandle);

        [DllImport(DllLocation, EntryPoint = "SQXStart", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXStart(IntPtr sqxOpenCaptureHandle);

        [DllImport(DllLocation, EntryPoint = "SQXStop", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXStop(IntPtr sqxOpenCaptureHandle);

        [DllImport(DllLocation, EntryPoint = "SQXGetResolution", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetResolution(IntPtr sqxOpenCaptureHandle, out uint width, out uint height);

        /// <summary>
        /// The runtime turns the delegate into a native function pointer without rooting it. The
        /// caller must keep the delegate object alive for as long as the native side may call it,
        /// or a later callback can reach a collected delegate.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXSetErrorFn", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetErrorFn(IntPtr sqxOpenCaptureHandle, SqxErrorCallback sqxErrorCallback, IntPtr userData);

        [DllImport(DllLocation, EntryPoint = "SQXSetWindow", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetWindow(IntPtr sqxOpenCaptureHandle, IntPtr windowHandle);

        [DllImport(DllLocation, EntryPoint = "SQXGetRenderRate", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetRenderRate(IntPtr sqxOpenCaptureHandle, out uint renderRate);

        [DllImport(DllLocation, EntryPoint = "SQXGetCachingMinimum", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCachingMinimum(IntPtr sqxOpenCaptureHandle, out uint cachingMinimum);

        [DllImport(DllLocation, EntryPoint = "SQXGetCachingMaximum", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCachingMaximum(IntPtr sqxOpenCaptureHandle, out uint cachingMaximum);

        [DllImport(DllLocation, EntryPoint = "SQXGetCachingDefault", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCachingDefault(IntPtr sqxOpenCaptureHandle, out uint cachingDefault);

        [DllImport(DllLocation, EntryPoint = "SQXGetCaching", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCaching(IntPtr sqxOpenCaptureHandle, out uint caching);

        [DllImport(DllLocation, EntryPoint = "SQXSetCaching", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetCaching(IntPtr sqxOpenCaptureHandle, uint caching);

        [DllImport(DllLocation, EntryPoint = "SQXStreamInitialise", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXStreamInitialise();

        [DllImport(DllLocation, EntryPoint = "SQXStreamUninitialise", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXStreamUninitialise();

        [DllImport(DllLocation, EntryPoint = "SQXEnumerateNetworkInterfaces", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXEnumerateNetworkInterfaces(IntPtr interfaces, ref uint numberOfInterfaces);

        [DllImport(DllLocation, EntryPoint = "SQXEnumerateNetworkInterface", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXEnumerateNetworkInterface(IntPtr streamAffinity, uint index, bool force);

        /// <summary>
        /// Binds the same SQXEnumerateNetworkInterfaces export as the line above under a second
        /// name. The caller supplies the first argument as a plain IntPtr, and numberOfInterfaces
        /// is passed by ref, so its value goes in and the native result comes back in the same
        /// variable.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXEnumerateNetworkInterfaces", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXNetworkInterfacesCount(IntPtr nullInterfaceValue, ref uint numberOfInterfaces);

        [DllImport(DllLocation, EntryPoint = "SQXNetworkConfiguredIfcCount", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXNetworkConfiguredIfcCount(ref uint count);

        /// <summary>
        /// Both the affinity structure and the count are passed by ref, so the native side can
        /// write into the caller's variables.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXNetworkConfiguredIfcInfo", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXNetworkConfiguredIfcInfo(int input, ref NativeAPIs.ManagedSqx.Streaming.SqxStreamAffinity interfaces, ref uint numberOfInterfaces);

        [DllImport(DllLocation, EntryPoint = "SQXStopStream", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXStopStream(IntPtr sqxOpenStreamHandle);

        /// <summary>
        /// Private so that callers go through the wrapper at the end of the class, which returns
        /// the address as a managed string instead of a raw pointer.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXStartStream", CharSet = CharSet.Auto)]
        private static extern SqxErrorCode SQXStartStream(out IntPtr sqxOpenStreamHandle, ref NativeAPIs.ManagedSqx.Streaming.SqxStreamInfo sqxStream, ref IntPtr streamAddress);

        /// <summary>
        /// Enabled is returned as a single byte, while SQXEnableCropping takes an int flag, so the
        /// two directions use different widths.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXIsCroppingEnabled", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXIsCroppingEnabled(IntPtr sqxOpenStreamHandle, SqxNodeType type, out byte enabled);

        /// <summary>
        /// The minimum, maximum and default getters share one out-parameter order (top, left,
        /// width, height), and SQXSetCropping takes the same order, so a rectangle read from one
        /// can be passed straight to the other.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXGetCroppingMinimum", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCroppingMinimum(IntPtr sqxOpenStreamHandle, SqxNodeType type, out int top, out int left, out int width, out int height);

        [DllImport(DllLocation, EntryPoint = "SQXGetCroppingMaximum", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCroppingMaximum(IntPtr sqxOpenStreamHandle, SqxNodeType type, out int top, out int left, out int width, out int height);

        [DllImport(DllLocation, EntryPoint = "SQXGetCroppingDefault", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCroppingDefault(IntPtr sqxOpenStreamHandle, SqxNodeType type, out int top, out int left, out int width, out int height);

        [DllImport(DllLocation, EntryPoint = "SQXEnableCropping", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXEnableCropping(IntPtr sqxOpenStreamHandle, SqxNodeType type, int enable);

        [DllImport(DllLocation, EntryPoint = "SQXSetCropping", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetCropping(IntPtr sqxOpenStreamHandle, SqxNodeType type, int top, int left, int width, int height);

        [DllImport(DllLocation, EntryPoint = "SQXGetCropping", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCropping(IntPtr sqxOpenStreamHandle, SqxNodeType type, out int top, out int left, out int width, out int height);

        /// <summary>
        /// This is the first of three bindings of the SQXGetSnapshotImage export; this form passes
        /// a media sample and the parameters by ref.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXGetSnapshotImage", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetSnapshotImage(ref SolletroMediaSample sample, ref SqxSnapshotParams snapshotParams);

        /// <summary>
        /// The header is marked [In, Out], so it is copied to the native side and copied back after
        /// the call. The parameters are [In] only, so native changes to them are not seen. The
        /// bitmap buffer is a raw pointer that the caller allocates and sizes.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXGetSnapshotImage", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetSnapshotImage([In, Out] ref BitmapInfoHeader bitmapInfoHeader, IntPtr bitmapBuffer, [In] ref SqxSnapshotParams snapshotParams);

        /// <summary>
        /// All three arguments are raw pointers, so the caller does all marshalling, allocation and
        /// freeing of the header, the buffer and the parameters.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXGetSnapshotImage", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetSnapshotImageWithSqxEasyAllocatedBuffer(IntPtr bitmapInfoHeader, IntPtr bitmapBuffer, IntPtr snapshotParams);

        /// <summary>
        /// The seek parameters are passed by ref, so native changes to them become visible to the
        /// caller.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXSetSeeking", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetSeeking(IntPtr sqxOpenStreamHandle, ref SqxSeekParam parameters);

        [DllImport(DllLocation, EntryPoint = "SQXGetJitterMinimum", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetJitterMinimum(IntPtr sqxOpenStreamHandle, out int jitter);

        [DllImport(DllLocation, EntryPoint = "SQXGetJitterMaximum", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetJitterMaximum(IntPtr sqxOpenStreamHandle, out int jitter);

        [DllImport(DllLocation, EntryPoint = "SQXGetJitterDefault", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetJitterDefault(IntPtr sqxOpenStreamHandle, out int jitter);

        [DllImport(DllLocation, EntryPoint = "SQXGetJitter", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetJitter(IntPtr sqxOpenStreamHandle, out int jitter);

        [DllImport(DllLocation, EntryPoint = "SQXSetJitter", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetJitter(IntPtr sqxOpenStreamHandle, int jitter);

        [DllImport(DllLocation, EntryPoint = "SQXGetTransport", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetTransport(IntPtr sqxOpenStreamHandle, out SqxNetworkTransport transport);

        [DllImport(DllLocation, EntryPoint = "SQXSetTransport", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetTransport(IntPtr sqxOpenStreamHandle, SqxNetworkTransport transport);

        /// <summary>
        /// Passes all four limits by ref, so one call sends the values in and the native side may
        /// write back into the same variables.
        /// </summary>
        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXSetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetCodecLimits(IntPtr sqxDllHandle, ref int maxNetworkLimit, ref int maxDecodeLimit, ref int maxEncodeLimit, ref int defaultScaleFactor);

        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXGetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetCodecLimits(IntPtr sqxDllHandle, out int maxNetworkLimit, out int maxDecodeLimit, out int maxEncodeLimit, out int defaultScaleFactor);

        /// <summary>
        /// Each of the eight single-field overloads that follow binds SQXSetCodecLimits or
        /// SQXGetCodecLimits with exactly one slot typed as ref or out int. The other three slots
        /// are raw IntPtr values chosen by the caller, so one limit can be read or written without
        /// declaring variables for the others.
        /// </summary>
        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXSetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SetCodecLimitsDefaultScaleFactor(IntPtr sqxDllHandle, IntPtr maxNetworkLimit, IntPtr maxDecodeLimit, IntPtr maxEncodeLimit, ref int defaultScaleFactor);

        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXGetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode GetCodecLimitsDefaultScaleFactor(IntPtr sqxDllHandle, IntPtr maxNetworkLimit, IntPtr maxDecodeLimit, IntPtr maxEncodeLimit, out int defaultScaleFactor);

        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXSetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SetCodecLimitsMaxEncodeLimit(IntPtr sqxDllHandle, IntPtr maxNetworkLimit, IntPtr maxDecodeLimit, ref int maxEncodeLimit, IntPtr defaultScaleFactor);

        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXGetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode GetCodecLimitsMaxEncodeLimit(IntPtr sqxDllHandle, IntPtr maxNetworkLimit, IntPtr maxDecodeLimit, out int maxEncodeLimit, IntPtr defaultScaleFactor);

        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXSetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SetCodecLimitsMaxDecodeLimit(IntPtr sqxDllHandle, IntPtr maxNetworkLimit, ref int maxDecodeLimit, IntPtr maxEncodeLimit, IntPtr defaultScaleFactor);

        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXGetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode GetCodecLimitsMaxDecodeLimit(IntPtr sqxDllHandle, IntPtr maxNetworkLimit, out int maxDecodeLimit, IntPtr maxEncodeLimit, IntPtr defaultScaleFactor);

        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXSetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SetCodecLimitsMaxNetworkLimit(IntPtr sqxDllHandle, ref int maxNetworkLimit, IntPtr maxDecodeLimit, IntPtr maxEncodeLimit, IntPtr defaultScaleFactor);

        [DllImport(WallControlHelperDllLocation, EntryPoint = "SQXGetCodecLimits", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode GetCodecLimitsMaxNetworkLimit(IntPtr sqxDllHandle, out int maxNetworkLimit, IntPtr maxDecodeLimit, IntPtr maxEncodeLimit, IntPtr defaultScaleFactor);

        /// <summary>
        /// The three capability values are 64-bit longs, unlike the int limits exchanged with the
        /// codec-limit calls above.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXGetSystemCapabilities", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetSystemCapabilities(out long networkCapabilities, out long decodeCapabilities, out long encodeCapabilities);

        [DllImport(DllLocation, EntryPoint = "SQXSetAudioVolume", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetAudioVolume(IntPtr sqxOpenStreamHandle, uint volume);

        [DllImport(DllLocation, EntryPoint = "SQXSetAudioDelay", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetAudioDelay(IntPtr sqxOpenStreamHandle, int delay);

        /// <summary>
        /// A C# bool with default marshalling is passed as a 4-byte Win32 BOOL (0 or 1).
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXSetAudioPersistence", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetAudioPersistence(IntPtr sqxOpenStreamHandle, bool persist);

        /// <summary>
        /// The process id is passed by ref, so the variable's value goes in and the native result
        /// comes back in the same variable.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXGetProcessId", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetProcessId(IntPtr sqxOpenStreamHandle, ref int processId);

        /// <summary>
        /// The session id buffer is a raw pointer that the caller owns. Length is passed by ref, so
        /// it can carry the buffer size in and a size back out.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXGetAudioSessionId", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetAudioSessionId(IntPtr hSQX, IntPtr hSessionId, ref int length, out int processId);

        [DllImport(DllLocation, EntryPoint = "SQXGetSyncMode", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXGetSyncMode(IntPtr hSQX, out NativeAPIs.ManagedSqx.Enums.SqxSyncMode syncMode);

        [DllImport(DllLocation, EntryPoint = "SQXSetSyncMode", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetSyncMode(IntPtr hSQX, NativeAPIs.ManagedSqx.Enums.SqxSyncMode syncMode);

        /// <summary>
        /// The key array is marshalled as a pointer to its data, and the length is passed
        /// separately. Because the array is marshalled in-only by default, native writes to it are
        /// not guaranteed to reach the managed array.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXSetPSKEncryptionKey", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetPSKEncryptionKey(IntPtr hSQX, byte[] pKey, int length);

        /// <summary>
        /// Marshalled the same way as the key above: a pointer to the array data with a separate
        /// length.
        /// </summary>
        [DllImport(DllLocation, EntryPoint = "SQXSetPSKEncryptionIV", CharSet = CharSet.Auto)]
        internal static extern SqxErrorCode SQXSetPSKEncryptionIV(IntPtr hSQX, byte[] pIV, int length);

        /// <summary>
        /// Overload resolution separates this method from the private extern by its last parameter
        /// (out string instead of ref IntPtr). This wrapper is the only code in the class that does
        /// managed work.
        /// </summary>
        internal static SqxErrorCode SQXStartStream(out IntPtr sqxOpenStreamHandle, ref NativeAPIs.ManagedSqx.Streaming.SqxStreamInfo sqxStream, out string streamAddress)
        {
            // Starting the pointer at zero means the variable passed by ref holds a defined value
            // even if the native call leaves it unchanged.
            IntPtr streamAddressPointer = IntPtr.Zero;
            // The stream handle goes straight through to the caller's out parameter, so it is set
            // whatever the result code is.
            SqxErrorCode result = SQXStartStream(out sqxOpenStreamHandle, ref sqxStream, ref streamAddressPointer);
            // The native pointer is read only on success. For example, SQXERROR_NO_ERROR with a
            // pointer to a native string gives that string, while any other code gives null even
            // if the pointer was written. PtrToStringAuto reads up to the first null terminator
            // and returns null for a zero pointer.
            streamAddress = result == SqxErrorCode.SQXERROR_NO_ERROR
                ? Marshal.PtrToStringAuto(streamAddressPointer)
                : null;
            // The native code is returned unchanged, so callers still tell success from failure by
            // the result and not by whether streamAddress is null.
            return result;
        }
    }
}
