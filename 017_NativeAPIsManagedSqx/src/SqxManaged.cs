/*
 * Wraps a native video streaming library in one managed class. Load must run before the
 * codec-limit methods and Dispose, and OpenStream supplies the per-stream SqxSafeHandle that most
 * other methods take as their first argument. Nearly every method forwards to one NativeSqxWrapper
 * call and turns a non-success error code into an exception through ThrowIfError, tagged with this
 * class's full type name. Close ends a stream, while Dispose frees the library handle that Load
 * created. Streaming-out, snapshot and system-capability calls work on raw pointers or no handle
 * at all, and network interfaces are listed by probing indices with unmanaged buffers until the
 * native side rejects an index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Core.Utility;
using Core.Utility.Exceptions;
using NativeAPIs.ManagedSqx.Enums;
using NativeAPIs.ManagedSqx.Native;
using NativeAPIs.ManagedSqx.Native.Delegates;
using NativeAPIs.ManagedSqx.Native.Enums;
using NativeAPIs.ManagedSqx.Seeking.Structs;
using NativeAPIs.ManagedSqx.Snapshot.Structs;
using NativeAPIs.ManagedSqx.Streaming;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Windows;

namespace NativeAPIs.ManagedSqx
{
    /// <summary>
    /// Holds one library handle per instance, while per-stream state lives in the SqxSafeHandle
    /// objects that OpenStream returns, so one instance can hand out several stream handles.
    /// </summary>
    public sealed class SqxManaged : IDisposable
    {
        /// <summary>
        /// Static, so it is shared by every instance; each Load call overwrites it from the SDK
        /// logging setting for the SQX key.
        /// </summary>
        public static bool IsLoggingEnabled { get; set; }

        /// <summary>
        /// Guards against releasing LibraryHandle a second time.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Null until Load succeeds; the codec-limit methods refuse to run while it is null,
        /// invalid or closed, and Dispose passes it to SQXFree.
        /// </summary>
        public SdkSafeHandle LibraryHandle { get; set; }

        /// <summary>
        /// Passed to every ThrowIfError call as the error source, so exceptions raised here carry
        /// this type's full name.
        /// </summary>
        public string ComponentName => GetType().FullName;

        public void Dispose()
        {
            // Runs the release logic, which returns early on repeated calls through _disposed.
            Dispose(true);
        }

        public void Load()
        {
            // Refreshed on every Load and before the native load is attempted, so it is updated
            // even when the load then fails.
            IsLoggingEnabled = SdkLogging.IsLoggingEnabled("SQX");

            try
            {
                // The native library is resolved on this first call into it, which is where a
                // missing DLL surfaces as DllNotFoundException.
                NativeSqxWrapper.SQXLoad(out var handle);

                // A fresh wrapper is created on each Load and stores the raw handle; it is the
                // handle the codec-limit methods use and Dispose later frees.
                LibraryHandle = new SdkSafeHandle();
                LibraryHandle.SetSafeHandle(handle);
            }
            catch (DllNotFoundException dllNotFoundException)
            {
                // Rethrows with the library file name in the message while keeping the original
                // exception as InnerException.
                throw new DllNotFoundException("SqxEasy.dll not found", dllNotFoundException);
            }
        }

        public SqxDeviceType GetDeviceTypes()
        {
            // Needs neither LibraryHandle nor a stream handle; it returns the device type value
            // the native library reports.
            NativeSqxWrapper.SQXGetDeviceTypes(out var deviceTypes).ThrowIfError(ComponentName);
            return deviceTypes;
        }

        /// <summary>
        /// The encrypted flag selects AES or no encryption inside OpenStreamV4, which builds the
        /// native open request from the URI.
        /// </summary>
        public SqxSafeHandle OpenStream(Uri uri, SqxDeviceType deviceType, bool encrypted)
        {
            uri.ThrowIfNull(nameof(uri));

            // The wrapper is created first and bound to this instance, then receives the native
            // stream handle once the open succeeds.
            var retVal = new SqxSafeHandle(this);

            // Both log lines use the no-error code, so they read as trace entries around the open
            // rather than failures.
            SdkLogging.Log((int)SqxErrorCode.SQXERROR_NO_ERROR, $"OpenStream > Opening Uri [{uri.AbsoluteUri}]");
            // If the native open fails, ThrowIfError throws from inside OpenStreamV4, so no handle
            // is set and the wrapper is never returned.
            OpenStreamV4(uri, out var inputHandle, encrypted);
            retVal.SetSafeHandle(inputHandle);
            SdkLogging.Log((int)SqxErrorCode.SQXERROR_NO_ERROR,
                $"{nameof(OpenStream)} > Stream Open with handle [{inputHandle}]");

            return retVal;
        }

        /// <summary>
        /// Failures are logged rather than thrown: the SQXClose return code is not passed to
        /// ThrowIfError, and a SqxComponentException is caught and logged. The SqxSafeHandle itself
        /// is not disposed here, so the caller still owns it.
        /// </summary>
        public void Close(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // Starts at no-error so the catch block logs that value if the exception arrives
            // before SQXClose returns a code.
            var errorCode = SqxErrorCode.SQXERROR_NO_ERROR;

            try
            {
                //Close
                errorCode = NativeSqxWrapper.SQXClose(handle.DangerousGetHandle());
                // The logged code is the real native result, so a failed close appears in the log
                // with its error value.
                SdkLogging.Log((int)errorCode, $"{nameof(NativeSqxWrapper.SQXClose)}::Source Closed for handle [{handle.DangerousGetHandle()}]");
            }
            catch (SqxComponentException ex)
            {
                SdkLogging.Log((int)errorCode, $"{nameof(NativeSqxWrapper.SQXClose)}::SqxComponentException > {ex}");
            }
        }

        public void Play(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));
            // Maps straight to the native start call and throws on any native error code.
            NativeSqxWrapper.SQXStart(handle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public void Stop(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));
            // Mirrors Play with the native stop call; nothing here tracks whether the stream was
            // started.
            NativeSqxWrapper.SQXStop(handle.DangerousGetHandle()).ThrowIfError(ComponentName);
        }

        public Size GetResolution(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));
            // Width and height come back from native code and are cast to int to build the Size.
            NativeSqxWrapper.SQXGetResolution(handle.DangerousGetHandle(), out var width, out var height).ThrowIfError(ComponentName);

            return new Size((int)width, (int)height);
        }

        /// <summary>
        /// IntPtr.Zero is passed as the user context, so the callback gets no caller data. The
        /// caller must keep a reference to the delegate for as long as native code may call it,
        /// because only a function pointer is handed over.
        /// </summary>
        public void SetErrorCallback(SqxSafeHandle handle, SqxErrorCallback callback)
        {
            handle.ThrowIfNull(nameof(handle));
            callback.ThrowIfNull(nameof(callback));
            NativeSqxWrapper.SQXSetErrorFn(handle.DangerousGetHandle(), callback, IntPtr.Zero).ThrowIfError(ComponentName);
        }

        public void SetWindow(SqxSafeHandle handle, IntPtr windowHandle)
        {
            handle.ThrowIfNull(nameof(handle));
            // The window handle is passed to native code as given, with no check here.
            NativeSqxWrapper.SQXSetWindow(handle.DangerousGetHandle(), windowHandle).ThrowIfError(ComponentName);
        }

        public int GetRenderRate(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // The native rate is cast to int before it is returned.
            NativeSqxWrapper.SQXGetRenderRate(handle.DangerousGetHandle(), out var renderRate).ThrowIfError(ComponentName);
            return (int)renderRate;
        }

        public int GetCachingMinimum(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // The caching getters share one pattern: read one value for the stream and cast it to
            // int, so a caller can read the minimum, maximum and default before choosing a value
            // for SetCaching.
            NativeSqxWrapper.SQXGetCachingMinimum(handle.DangerousGetHandle(), out var caching).ThrowIfError(ComponentName);
            return (int)caching;
        }

        public int GetCachingMaximum(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            NativeSqxWrapper.SQXGetCachingMaximum(handle.DangerousGetHandle(), out var caching).ThrowIfError(ComponentName);
            return (int)caching;
        }

        public int GetCachingDefault(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            NativeSqxWrapper.SQXGetCachingDefault(handle.DangerousGetHandle(), out var caching).ThrowIfError(ComponentName);
            return (int)caching;
        }

        public int GetCaching(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            NativeSqxWrapper.SQXGetCaching(handle.DangerousGetHandle(), out var caching).ThrowIfError(ComponentName);
            return (int)caching;
        }

        public void SetCaching(SqxSafeHandle handle, int caching)
        {
            handle.ThrowIfNull(nameof(handle));
            // The int is cast to uint in the default unchecked context, so a negative value such
            // as -1 reaches native code as 4294967295; no range check is made here.
            NativeSqxWrapper.SQXSetCaching(handle.DangerousGetHandle(), (uint)caching).ThrowIfError(ComponentName);
        }

        public void SetJitter(SqxSafeHandle handle, int jitter)
        {
            handle.ThrowIfNull(nameof(handle));
            // Unlike caching, jitter is passed as a signed int with no cast.
            NativeSqxWrapper.SQXSetJitter(handle.DangerousGetHandle(), jitter).ThrowIfError(ComponentName);
        }

        public int GetJitter(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // The jitter getters return the native value unchanged, with no cast, following the
            // same pattern as the caching getters.
            NativeSqxWrapper.SQXGetJitter(handle.DangerousGetHandle(), out var jitter).ThrowIfError(ComponentName);
            return jitter;
        }

        public int GetJitterDefault(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            NativeSqxWrapper.SQXGetJitterDefault(handle.DangerousGetHandle(), out var jitter).ThrowIfError(ComponentName);
            return jitter;
        }

        public int GetJitterMinimum(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            NativeSqxWrapper.SQXGetJitterMinimum(handle.DangerousGetHandle(), out var jitter).ThrowIfError(ComponentName);
            return jitter;
        }

        public int GetJitterMaximum(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            NativeSqxWrapper.SQXGetJitterMaximum(handle.DangerousGetHandle(), out var jitter).ThrowIfError(ComponentName);
            return jitter;
        }
        #region Streaming

        /// <summary>
        /// Starts streaming in a convenient way.
        /// </summary>
        /// <param name="sqxOpenStreamHandle">output handle of the created stream</param>
        /// <param name="sqxStream">SqxStreamInfo structure containing the input parameters</param>
        /// <param name="streamAddress">address that should be used to open the stream</param>
        public void StartStream(out IntPtr sqxOpenStreamHandle, ref SqxStreamInfo sqxStream, out string streamAddress)
        {
            // The stream info is passed by ref, so native code can write back into it; the handle
            // and the address to open come back as out values.
            NativeSqxWrapper.SQXStartStream(out sqxOpenStreamHandle, ref sqxStream, out streamAddress).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Stops an open stream. The stream is identified with the handle to a stream that we get from the call to SQXStartStream.
        /// </summary>
        /// <param name="sqxOpenStreamHandle"></param>
        public void StopStream(IntPtr sqxOpenStreamHandle)
        {
            // Takes the raw pointer from StartStream rather than a SqxSafeHandle, so passing the
            // right value exactly once is up to the caller.
            NativeSqxWrapper.SQXStopStream(sqxOpenStreamHandle).ThrowIfError(ComponentName);
        }

        public int NetworkInterfaceCount()
        {
            var interfacesCount = 0u;

            // The count starts at zero and is filled by native code through the ref argument; the
            // first argument is IntPtr.Zero.
            NativeSqxWrapper.SQXNetworkInterfacesCount(IntPtr.Zero, ref interfacesCount).ThrowIfError(ComponentName);

            return (int)interfacesCount;
        }

        /// <summary>
        /// Probes interfaces by index from 0 with a fresh zeroed unmanaged buffer per index.
        /// Success adds the entry and moves on, SQXERROR_INVALID_ARGUMENT ends the loop,
        /// SQXERROR_UNSUPPORTED returns an empty list, and any other code throws. For example, if
        /// indices 0 and 1 succeed and index 2 returns the invalid-argument code, the result holds
        /// two entries.
        /// </summary>
        public List<SqxStreamAffinityParam> EnumerateNetworkInterfaces()
        {
            var result = new List<SqxStreamAffinityParam>();
            var index = 0;
            SqxErrorCode ret;

            do
            {
                try
                {
                    // Each iteration gets its own buffer, and each switch branch frees it before
                    // leaving the iteration.
                    var memoryPointer = AllocateSqxStreamAffinityParamMemory();
                    ret = NativeSqxWrapper.SQXEnumerateNetworkInterface(memoryPointer, (uint)index, false);

                    switch (ret)
                    {
                        case SqxErrorCode.SQXERROR_NO_ERROR: // NO ERROR
                            // PtrToStructure copies the data into a managed value, so freeing the
                            // buffer on the next line does not affect sqxIfaceInfo.
                            var sqxIfaceInfo = (SqxStreamAffinityParam)Marshal.PtrToStructure(memoryPointer, typeof(SqxStreamAffinityParam));
                            ReleaseSqxStreamAffinityParamMemory(memoryPointer);
                            // Size is overwritten with the marshalled size of the structure, so
                            // every returned entry carries that size whatever the native call left
                            // there.
                            sqxIfaceInfo.Size = (uint)Marshal.SizeOf(typeof(SqxStreamAffinityParam));
                            result.Add(sqxIfaceInfo);
                            index++;
                            break;
                        // This is the end-of-list signal: the loop condition stops on it, so the
                        // returned list holds only the entries gathered before it.
                        case SqxErrorCode.SQXERROR_INVALID_ARGUMENT: // SQXERROR_INVALID_ARGUMENT
                            ReleaseSqxStreamAffinityParamMemory(memoryPointer);
                            index++;
                            break;
                        case SqxErrorCode.SQXERROR_UNSUPPORTED: // SQXERROR_UNSUPPORTED
                            // Entries found so far are dropped, so the caller sees an empty list
                            // whenever the native side reports the call as unsupported.
                            result.Clear();
                            ReleaseSqxStreamAffinityParamMemory(memoryPointer);
                            return result;
                        default:
                            ReleaseSqxStreamAffinityParamMemory(memoryPointer);
                            // The buffer is freed before throwing; the exception carries the
                            // numeric code, this method's name and the enum name of the code.
                            throw new SqxComponentException((int)ret, nameof(EnumerateNetworkInterfaces),
                                ret.ToString());
                    }
                }
                catch (OutOfMemoryException outOfMemoryException)
                {
                    // Out-of-memory failures, such as one from AllocHGlobal, are logged with their
                    // HResult and rethrown unchanged.
                    SdkLogging.Log(outOfMemoryException.HResult, nameof(EnumerateNetworkInterfaces));
                    throw;
                }
            } while (ret != SqxErrorCode.SQXERROR_INVALID_ARGUMENT);

            return result;
        }

        /// <summary>
        /// Gets the count of network interface card.
        /// </summary>
        /// <param name="count">Count of network interface card</param>
        public void NetworkConfiguredIfcCount(ref uint count)
        {
            // count is passed by ref, so its value on entry is visible to native code and is
            // replaced by the native result.
            NativeSqxWrapper.SQXNetworkConfiguredIfcCount(ref count).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Provides the enumeration of interfaces to the null functional.
        /// This provides information about specified network interface indexed by "input" parameter.
        /// </summary>
        /// <param name="input">Input index parameter</param>
        /// <param name="interfaces">Network interface card</param>
        /// <param name="numberOfInterfaces">Number of network interface card</param>
        public void NetworkConfiguredIfcInfo(int input, ref SqxStreamAffinity interfaces, ref uint numberOfInterfaces)
        {
            // The index is passed in, and both the interface structure and the count are passed by
            // ref so native code can fill them.
            NativeSqxWrapper.SQXNetworkConfiguredIfcInfo(input, ref interfaces, ref numberOfInterfaces).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Initialises streaming.
        /// </summary>
        public void StreamInitialise()
        {
            // StreamInitialise and StreamUnInitialise keep no state in this class, so pairing them
            // is up to the caller.
            NativeSqxWrapper.SQXStreamInitialise().ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Uninitialises streaming.
        /// </summary>
        public void StreamUnInitialise()
        {
            NativeSqxWrapper.SQXStreamUninitialise().ThrowIfError(ComponentName);
        }
        #endregion

        #region Snapshots
        public bool IsCroppingEnabled(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // Every cropping call here targets the decoder output node. Any value other than 1 is
            // read as disabled, so both 0 and 2 give false.
            NativeSqxWrapper.SQXIsCroppingEnabled(handle.DangerousGetHandle(), SqxNodeType.DecoderOut, out var enabled).ThrowIfError(ComponentName);
            return enabled == 1;
        }

        public Rectangle GetCroppingMinimum(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // Native code reports top before left, while Rectangle takes x (left) before y (top),
            // so the order is swapped when the result is built.
            NativeSqxWrapper.SQXGetCroppingMinimum(handle.DangerousGetHandle(), SqxNodeType.DecoderOut,
                out var top,
                out var left,
                out var width,
                out var height).ThrowIfError(ComponentName);

            // For top 10, left 20, width 640 and height 480 this gives a Rectangle with X 20 and Y
            // 10.
            return new Rectangle(left, top, width, height);
        }

        public Rectangle GetCroppingMaximum(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // Same top-before-left order as GetCroppingMinimum, so the same swap applies to the
            // maximum.
            NativeSqxWrapper.SQXGetCroppingMaximum(handle.DangerousGetHandle(), SqxNodeType.DecoderOut,
                out var top,
                out var left,
                out var width,
                out var height).ThrowIfError(ComponentName);

            return new Rectangle(left, top, width, height);
        }

        public Rectangle GetCroppingDefault(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // Same swap as the other cropping getters, here for the default rectangle.
            NativeSqxWrapper.SQXGetCroppingDefault(handle.DangerousGetHandle(), SqxNodeType.DecoderOut,
                out var top,
                out var left,
                out var width,
                out var height).ThrowIfError(ComponentName);

            return new Rectangle(left, top, width, height);
        }

        public Rectangle GetCropping(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // Reads the current cropping for the decoder output node and swaps top and left into
            // Rectangle order as above.
            NativeSqxWrapper.SQXGetCropping(handle.DangerousGetHandle(),
                SqxNodeType.DecoderOut,
                out var top,
                out var left,
                out var width,
                out var height).ThrowIfError(ComponentName);

            return new Rectangle(left, top, width, height);
        }

        public void SetCropping(SqxSafeHandle handle, Rectangle cropping)
        {
            handle.ThrowIfNull(nameof(handle));
            cropping.ThrowIfNull(nameof(cropping));

            // Top and Left are passed in the native order, top first, matching what the getters
            // read back.
            NativeSqxWrapper.SQXSetCropping(handle.DangerousGetHandle(),
                SqxNodeType.DecoderOut,
                cropping.Top,
                cropping.Left,
                cropping.Width,
                cropping.Height).ThrowIfError(ComponentName);
        }

        public void EnableCropping(SqxSafeHandle handle, bool enabled)
        {
            handle.ThrowIfNull(nameof(handle));

            // The bool is sent as 1 or 0, the same encoding that IsCroppingEnabled reads back.
            NativeSqxWrapper.SQXEnableCropping(handle.DangerousGetHandle(), SqxNodeType.DecoderOut, enabled ? 1 : 0)
                            .ThrowIfError(ComponentName);
        }

        /// <summary>
        /// The caller supplies both the header and the pixel buffer; no stream handle is used, and
        /// the header is marshalled in and out so native code can update it.
        /// </summary>
        public void GetImageSnapshot([In, Out] ref BitmapInfoHeader bitmapInfoHeader, IntPtr bitmapBuffer, [In] ref SqxSnapshotParams snapshotParams)
        {
            NativeSqxWrapper.SQXGetSnapshotImage(ref bitmapInfoHeader, bitmapBuffer, ref snapshotParams)
                            .ThrowIfError(ComponentName);
        }

        public void GetImageSnapshotWithSqxEasyAllocatedBuffer(IntPtr snapshotParamsPointer)
        {
            // Header and buffer are passed as IntPtr.Zero, so everything travels through the
            // parameter block at snapshotParamsPointer, which the caller provides and reads
            // afterwards.
            NativeSqxWrapper.SQXGetSnapshotImageWithSqxEasyAllocatedBuffer(IntPtr.Zero, IntPtr.Zero, snapshotParamsPointer)
                .ThrowIfError(ComponentName);
        }
        #endregion Snapshots

        #region Seeking

        public void SetSeek(SqxSafeHandle handle, ref SqxSeekParam parameters)
        {
            handle.ThrowIfNull(nameof(handle));

            // The seek parameters are passed by ref, so native code may write back into the
            // caller's structure.
            NativeSqxWrapper.SQXSetSeeking(handle.DangerousGetHandle(), ref parameters).ThrowIfError(ComponentName);
        }

        #endregion


        #region Network Transport
        public SqxNetworkTransport GetNetworkTransportProtocol(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // Returns the transport value native code reports for this stream, as the enum type.
            NativeSqxWrapper.SQXGetTransport(handle.DangerousGetHandle(), out var transportProtocol).ThrowIfError(ComponentName);
            return transportProtocol;
        }

        public void SetNetworkTransportProtocol(SqxSafeHandle handle, SqxNetworkTransport transportProtocol)
        {
            handle.ThrowIfNull(nameof(handle));

            // Sends the chosen transport enum value to native code for this stream.
            NativeSqxWrapper.SQXSetTransport(handle.DangerousGetHandle(), transportProtocol).ThrowIfError(ComponentName);
        }
        #endregion Network Transport

        #region Codec Limits

        public void GetCodecLimits(out int maxNetworkLimit, out int maxDecodeLimit, out int maxEncodeLimit, out int defaultScaleFactor)
        {
            // Every codec-limit method starts with this guard: Load must have created
            // LibraryHandle and it must still be valid and open, otherwise NotInitialisedException
            // is thrown before any native call.
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            // Reads all four limits in one call, keyed by the library handle rather than a stream
            // handle.
            NativeSqxWrapper.SQXGetCodecLimits(LibraryHandle.DangerousGetHandle(), out maxNetworkLimit,
                                               out maxDecodeLimit,
                                               out maxEncodeLimit,
                                               out defaultScaleFactor).ThrowIfError(ComponentName);
        }

        public void GetCodecLimitsMaxNetworkLimit(out int maxNetworkLimit)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            // The other three slots are passed as IntPtr.Zero so native code fills only the
            // network limit; the three sibling getters do the same for their own slot.
            NativeSqxWrapper.GetCodecLimitsMaxNetworkLimit(LibraryHandle.DangerousGetHandle(),
                                                           out maxNetworkLimit,
                                                           IntPtr.Zero,
                                                           IntPtr.Zero,
                                                           IntPtr.Zero).ThrowIfError(ComponentName);
        }

        public void GetCodecLimitsMaxDecodeLimit(out int maxDecodeLimit)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            NativeSqxWrapper.GetCodecLimitsMaxDecodeLimit(LibraryHandle.DangerousGetHandle(),
                                                          IntPtr.Zero,
                                                          out maxDecodeLimit,
                                                          IntPtr.Zero,
                                                          IntPtr.Zero).ThrowIfError(ComponentName);
        }

        public void GetCodecLimitsMaxEncodeLimit(out int maxEncodeLimit)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            NativeSqxWrapper.GetCodecLimitsMaxEncodeLimit(LibraryHandle.DangerousGetHandle(),
                                                          IntPtr.Zero,
                                                          IntPtr.Zero,
                                                          out maxEncodeLimit,
                                                          IntPtr.Zero).ThrowIfError(ComponentName);
        }

        public void GetCodecLimitsDefaultScaleFactor(out int defaultScaleFactor)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            // The scale factor is the last of the four slots, so the first three are passed as
            // IntPtr.Zero.
            NativeSqxWrapper.GetCodecLimitsDefaultScaleFactor(LibraryHandle.DangerousGetHandle(),
                                                              IntPtr.Zero,
                                                              IntPtr.Zero,
                                                              IntPtr.Zero,
                                                              out defaultScaleFactor).ThrowIfError(ComponentName);
        }

        public void SetCodecLimits(ref int maxNetworkLimit, ref int maxDecodeLimit, ref int maxEncodeLimit, ref int defaultScaleFactor)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            // All four values are passed by ref, so the caller's variables hold whatever native
            // code leaves in them after the call.
            NativeSqxWrapper.SQXSetCodecLimits(LibraryHandle.DangerousGetHandle(), ref maxNetworkLimit,
                                             ref maxDecodeLimit,
                                             ref maxEncodeLimit,
                                             ref defaultScaleFactor).ThrowIfError(ComponentName);
        }

        public void SetCodecLimitsMaxNetworkLimit(ref int maxNetworkLimit)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            // Sets only the network limit, with the other slots zero; the decode, encode and
            // scale-factor setters below follow the same slot layout.
            NativeSqxWrapper.SetCodecLimitsMaxNetworkLimit(LibraryHandle.DangerousGetHandle(),
                                                           ref maxNetworkLimit,
                                                           IntPtr.Zero,
                                                           IntPtr.Zero,
                                                           IntPtr.Zero).ThrowIfError(ComponentName);
        }

        public void SetCodecLimitsMaxDecodeLimit(ref int maxDecodeLimit)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            NativeSqxWrapper.SetCodecLimitsMaxDecodeLimit(LibraryHandle.DangerousGetHandle(),
                                                          IntPtr.Zero,
                                                          ref maxDecodeLimit,
                                                          IntPtr.Zero,
                                                          IntPtr.Zero).ThrowIfError(ComponentName);
        }

        public void SetCodecLimitsMaxEncodeLimit(ref int maxEncodeLimit)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            NativeSqxWrapper.SetCodecLimitsMaxEncodeLimit(LibraryHandle.DangerousGetHandle(),
                                                          IntPtr.Zero,
                                                          IntPtr.Zero,
                                                          ref maxEncodeLimit,
                                                          IntPtr.Zero).ThrowIfError(ComponentName);
        }

        public void SetCodecLimitsDefaultScaleFactor(ref int defaultScaleFactor)
        {
            if (LibraryHandle == null || LibraryHandle.IsInvalid || LibraryHandle.IsClosed)
            {
                throw new NotInitialisedException();
            }

            // Only the last slot carries a value, matching GetCodecLimitsDefaultScaleFactor.
            NativeSqxWrapper.SetCodecLimitsDefaultScaleFactor(LibraryHandle.DangerousGetHandle(),
                                                              IntPtr.Zero,
                                                              IntPtr.Zero,
                                                              IntPtr.Zero,
                                                              ref defaultScaleFactor).ThrowIfError(ComponentName);
        }
        #endregion

        public void GetSystemCapabilities(out long networkCapabilities, out long decodeCapabilities, out long encodeCapabilities)
        {
            // No stream or library handle is passed, and LibraryHandle is not checked, unlike the
            // codec-limit methods.
            NativeSqxWrapper.SQXGetSystemCapabilities(out networkCapabilities,
                                                      out decodeCapabilities,
                                                      out encodeCapabilities).ThrowIfError(ComponentName);
        }

        #region Audio Receive Controls

        /// <summary>
        /// Set the volume of the audio played by SqxEasy on the renderer.
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="volume"></param>
        public void SetAudioVolume(SqxSafeHandle handle, uint volume)
        {
            handle.ThrowIfNull(nameof(handle));

            // Volume is unsigned, so only the upper bound needs checking: 100 passes, while 101
            // throws before native code is called.
            if (volume > 100)
            {
                throw new InvalidOperationException("Volume cannot be greater than 100.");
            }

            NativeSqxWrapper.SQXSetAudioVolume(handle.DangerousGetHandle(), volume).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Set the audio delay (in ms) on the renderer. When 0 the video audio would
        /// be in sync. An input of negative value would add silence equal to the
        /// specified delay in milliseconds, before playing the first frame. An input of
        /// positive value would discard the initial audio samples worth the specified
        /// delay in milliseconds. </summary>
        /// <param name="handle"></param>
        /// <param name="delay"></param>
        public void SetAudioDelay(SqxSafeHandle handle, int delay)
        {
            handle.ThrowIfNull(nameof(handle));

            // The signed delay is passed through as given, with no range check here.
            NativeSqxWrapper.SQXSetAudioDelay(handle.DangerousGetHandle(), delay).ThrowIfError(ComponentName);
        }

        public void SetAudioPersistence(SqxSafeHandle handle, bool persist)
        {
            handle.ThrowIfNull(nameof(handle));

            // The bool is handed to native code directly; how it is marshalled follows the
            // NativeSqxWrapper declaration.
            NativeSqxWrapper.SQXSetAudioPersistence(handle.DangerousGetHandle(), persist).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Get the process id. This process id can be used to set volume on an audio session.
        /// </summary>
        /// <param name="handle"> handle of the opened stream</param>
        /// <returns>The process identifier.</returns>
        /// <exception cref="T:NativeAPIs.ManagedSqx.SqxComponentException"></exception>
        /// <exception cref="T:System.ArgumentNullException"></exception>
        public int GetProcessId(SqxSafeHandle handle)
        {
            handle.ThrowIfNull(nameof(handle));

            // Starts at zero and is overwritten through the ref argument when the native call
            // succeeds.
            var id = 0;

            NativeSqxWrapper.SQXGetProcessId(handle.DangerousGetHandle(), ref id).ThrowIfError(ComponentName);
            return id;
        }

        /// <summary>
        /// Get the Audio session id and the process with which it is associated. This can be used with other SDKs. 
        /// For e.g.,: Initializing the WasAPI SDK to set the volume levels.
        /// </summary>
        /// <param name="handle">handle of the opened stream</param>
        /// <param name="sessionId">audio session id</param>
        /// <param name="processId">process id associated with the audio session</param>
        /// <returns>True if audio session id is available to set volume levels. Otherwise returns false.</returns>
        /// <exception cref="T:NativeAPIs.ManagedSqx.SqxComponentException"></exception> 
        /// <exception cref="T:System.ArgumentOutOfRangeException"></exception>
        public bool GetAudioSessionId(SqxSafeHandle handle, out Guid sessionId, out int processId)
        {
            // get the length of the audio session id
            var sessionIdLength = 0;

            // Obtain the length of the audio session id.
            NativeSqxWrapper.SQXGetAudioSessionId(handle.DangerousGetHandle(), IntPtr.Zero, ref sessionIdLength, out processId).ThrowIfError(ComponentName);
            // A length of zero or less means no session string, which is raised as an exception
            // rather than returned as false.
            if (sessionIdLength < 1)
            {
                throw new ArgumentOutOfRangeException("audioSessionIdLength", $"Invalid length of audio session found.");
            }

            // StringToHGlobalAnsi allocates sessionIdLength spaces plus a terminator, so a
            // reported length of 38 gives room for at least 39 bytes for native code to fill.
            var audioSessionIdBufferPointer = Marshal.StringToHGlobalAnsi(new string(' ', sessionIdLength));

            try
            {
                // The second call fills the buffer and reports processId again, replacing the
                // value from the first call.
                NativeSqxWrapper.SQXGetAudioSessionId(handle.DangerousGetHandle(), audioSessionIdBufferPointer, ref sessionIdLength, out processId).ThrowIfError(ComponentName);
                // PtrToStringAnsi reads up to the first NUL byte, and the text must then parse as
                // a GUID.
                var result = Guid.TryParse(Marshal.PtrToStringAnsi(audioSessionIdBufferPointer), out sessionId);
                // A parse that yields Guid.Empty is also reported as false, so true means a
                // parsed, non-empty session id.
                return result && sessionId != Guid.Empty;
            }
            finally
            {
                // The buffer is freed even when the second native call throws.
                if (!audioSessionIdBufferPointer.Equals(IntPtr.Zero))
                {
                    Marshal.FreeHGlobal(audioSessionIdBufferPointer);
                }
            }
        }
        #endregion

        #region Sync Mode

        /// <summary>
        /// Get Synchronization Mode
        /// </summary>
        /// <param name="handle">handle of the opened stream</param>
        /// <returns>Get the Sync Mode</returns>
        /// <exception cref="T:NativeAPIs.ManagedSqx.SqxComponentException"></exception> 
        public SqxSyncMode GetSyncMode(SqxSafeHandle handle)
        {
            // Returns the mode exactly as native code reports it for this stream.
            NativeSqxWrapper.SQXGetSyncMode(handle.DangerousGetHandle(), out var mode).ThrowIfError(ComponentName);

            return mode;
        }

        /// <summary>
        /// Set Synchronization Mode
        /// </summary>
        /// <param name="handle">handle of the opened stream</param>
        /// <param name="syncMode">sync Mode</param>
        /// <exception cref="T:NativeAPIs.ManagedSqx.SqxComponentException"></exception> 
        public void SetSyncMode(SqxSafeHandle handle, SqxSyncMode syncMode)
        {
            // Sends the chosen mode to native code for this stream and throws on any native error.
            NativeSqxWrapper.SQXSetSyncMode(handle.DangerousGetHandle(), syncMode).ThrowIfError(ComponentName);
        }

        #endregion

        /// <summary>
        /// Sets the PSK encryption key.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <param name="key">The key.</param>
        /// <param name="keyLength">Length of the key.</param>
        public void SetPSKEncryptionKey(SqxSafeHandle handle, byte[] key, int keyLength)
        {
            // The key bytes and the length are passed separately; the length comes from the
            // caller, not from key.Length.
            NativeSqxWrapper.SQXSetPSKEncryptionKey(handle.DangerousGetHandle(), key, keyLength).ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Sets the PSK encryption iv.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="ivLength">Length of the iv.</param>
        public void SetPSKEncryptionIV(SqxSafeHandle handle, byte[] iv, int ivLength)
        {
            // Same calling pattern as the key setter, applied to the IV bytes.
            NativeSqxWrapper.SQXSetPSKEncryptionIV(handle.DangerousGetHandle(), iv, ivLength).ThrowIfError(ComponentName);
        }

        private IntPtr AllocateSqxStreamAffinityParamMemory()
        {
            // Sizes the buffer from the marshalled layout of SqxStreamAffinityParam, the same size
            // EnumerateNetworkInterfaces writes into each returned entry.
            var size = Marshal.SizeOf(typeof(SqxStreamAffinityParam));
            var marshalledMemoryPointer = Marshal.AllocHGlobal(size);
            marshalledMemoryPointer.ThrowIfNull(nameof(marshalledMemoryPointer));
            // AllocHGlobal leaves the memory uninitialised, so a zeroed array is copied over it
            // and the native call starts from all-zero fields.
            Marshal.Copy(new byte[size], 0, marshalledMemoryPointer, size);
            return marshalledMemoryPointer;
        }

        private void ReleaseSqxStreamAffinityParamMemory(IntPtr memoryPointer)
        {
            // Each switch branch in EnumerateNetworkInterfaces passes its buffer here once.
            Marshal.FreeHGlobal(memoryPointer);
        }

        private void OpenStreamV4(Uri uri, out IntPtr inputHandle, bool encrypted)
        {
            // StringToHGlobalAuto makes a native copy of the URI text that is freed in finally, so
            // native code may use pUri only during the calls in this method.
            var pUri = Marshal.StringToHGlobalAuto(uri.AbsoluteUri);
            try
            {
                var encryption = encrypted ? SqxEncryptionType.SQXENCRYPTION_AES : SqxEncryptionType.SQXENCRYPTION_NONE;
                // Device index 0 and the any-device type are fixed here; only the encryption
                // choice and the URI pointer change from call to call.
                var openInfo = new SqxDeviceOpenInfoEx
                {
                                      DeviceIndex = 0,
                                      DeviceType = SqxDeviceType.SQXDEVICETYPE_ANY,
                                      EncryptionType = encryption,
                                      PUrl = pUri
                              };

                // Size gives native code the marshalled size of the structure, and Version is a
                // fixed constant passed as given.
                var openInfoEx = new SqxDeviceOpenInfoEx4
                {
                    Size = (uint)Marshal.SizeOf<SqxDeviceOpenInfoEx4>(),
                    Version = 0x18301001,
                };

                // Setting some variables to default values.
                NativeSqxWrapper.SQXInitAndSetDeviceOpenInfoEx4(
                                                    ref openInfoEx,
                                                    0xFFFFFFFF, //Maximum Network Bitrate in bit/s
                                                    0, // Maximum Decode Resolution       
                                                    SolletroEncodeCodec.DGCENCCODEC_UNKNOWN, // Maximum Encoding Video Codec  
                                                    0, // Maximum Encode Resolution
                                                    0, // Scale Factor
                                                    0
                                                ).ThrowIfError(ComponentName);

                // The nested structure is copied out, changed and assigned back, because changing
                // a member of a struct obtained by value would only alter a copy. This runs after
                // the init call, so the defaults it wrote stay in place around the new open info.
                var tempStruct = openInfoEx.DeviceOpenInfoEx3;
                tempStruct.DeviceOpenInfo = openInfo;
                openInfoEx.DeviceOpenInfoEx3 = tempStruct;

                // openInfoEx is passed by value; on success inputHandle receives the native stream
                // handle that OpenStream wraps.
                NativeSqxWrapper.SQXOpenEx4(openInfoEx, out inputHandle).ThrowIfError(ComponentName);
            }
            finally
            {
                Marshal.FreeHGlobal(pUri);
            }
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // LibraryHandle, which exists only after Load, is checked with ThrowIfNull before its
            // raw handle goes to SQXFree.
            LibraryHandle.ThrowIfNull(nameof(LibraryHandle));
            // A native error here throws before _disposed is set, so a later Dispose call repeats
            // the free.
            NativeSqxWrapper.SQXFree(LibraryHandle.DangerousGetHandle()).ThrowIfError(ComponentName);
            _disposed = true;
        }
    }
}
