/*
 * Takes one still frame from a stream URI through the native snapshot call and returns it as a
 * GDI+ Bitmap. CreateBitmapSnapshot builds a parameter struct tagged with a per-request id, copies
 * it into unmanaged memory, and stores a tracking entry under that id in a concurrent dictionary.
 * It then starts the native call and blocks on the entry's event. SnapShotCallback finds the entry
 * by the id passed back as user data, copies the header and then the pixels into a new Bitmap,
 * writes the result into the dictionary and signals the event. The caller reads the entry back,
 * throws on a stored error, and always removes the entry, disposes the event and frees the
 * unmanaged struct.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using Core.Utility;
using NativeAPIs.ManagedSqx;
using NativeAPIs.ManagedSqx.Native;
using NativeAPIs.ManagedSqx.Native.Delegates;
using NativeAPIs.ManagedSqx.Snapshot.Structs;
using NativeAPIs.SQXEasy.Interfaces;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Windows;

namespace NativeAPIs.SQXEasy
{
    public class SqxBitmapSnapshotFactory : ISqxBitmapSnapshotFactory
    {
        private readonly SqxManaged sqxApi;
        /// <summary>
        /// In-flight requests keyed by the id that travels through the native call as UserData; the
        /// callback has only this id to find its request.
        /// </summary>
        private readonly ConcurrentDictionary<ulong, BitmapCallbackInformation> callbackInformationEntries =
            new ConcurrentDictionary<ulong, BitmapCallbackInformation>();

        public SqxBitmapSnapshotFactory(SqxManaged sqxApi)
        {
            this.sqxApi = sqxApi;
        }

        public Bitmap CreateBitmapSnapshot(Uri streamUri)
        {
            ValueGuard.ThrowIfNull(streamUri, nameof(streamUri));
            // A blank entry, so the finally block still has something to look up and clean if
            // CreateAndStoreSnapshotParams throws before a real entry exists.
            var bitmapCallbackInformation = new BitmapCallbackInformation();
            try
            {
                bitmapCallbackInformation = this.CreateAndStoreSnapshotParams(streamUri);
                this.sqxApi.GetImageSnapshotWithSqxEasyAllocatedBuffer(bitmapCallbackInformation.SnapshotParamsPointer);
                // Blocks with no timeout until SnapShotCallback sets the event.
                bitmapCallbackInformation.SnapShotCompleted.WaitOne();
                // The callback writes the error, header and bitmap back into the dictionary, so
                // the entry is read again here rather than using the copy taken before the call.
                bitmapCallbackInformation = this.UpdateCallbackInformation(bitmapCallbackInformation.Id);
                if (bitmapCallbackInformation.Error != (int) SqxErrorCode.SOLLETRO_S_OK)
                {
                    throw new SqxComponentException(bitmapCallbackInformation.Error,
                        nameof(CreateBitmapSnapshot));
                }
            }
            catch (SqxComponentException e)
            {
                // Only SqxComponentException is logged; the ArgumentException from
                // UpdateCallbackInformation passes through unlogged.
                SdkLogging.Log(e.ErrorCode, nameof(CreateBitmapSnapshot));
                throw;
            }
            finally
            {
                // Removing the entry keeps the dictionary from growing with each snapshot; the out
                // parameter replaces the local with the removed entry, or with a default one when
                // the id is absent, which is why the next two steps check for null and zero.
                this.callbackInformationEntries.TryRemove(bitmapCallbackInformation.Id, out bitmapCallbackInformation);
                bitmapCallbackInformation.SnapShotCompleted?.Dispose();
                if (bitmapCallbackInformation.SnapshotParamsPointer != IntPtr.Zero)
                {
                    // The unmanaged struct from MarshalSqxSnapshotParamsStruct is owned by this
                    // method and is freed here on every path.
                    Marshal.FreeHGlobal(bitmapCallbackInformation.SnapshotParamsPointer);
                }
            }
            // Reached only when the stored error is OK, so this is the bitmap the callback built.
            return bitmapCallbackInformation.Bitmap;
        }

        private BitmapCallbackInformation UpdateCallbackInformation(ulong key)
        {
            if (this.callbackInformationEntries.TryGetValue(key, out var bitmapCallbackInformation))
            {
                return bitmapCallbackInformation;
            }

            // Thrown when the entry for the id has gone from the dictionary by the time the wait
            // ends.
            throw new ArgumentException("Invalid key");
        }

        private BitmapCallbackInformation CreateAndStoreSnapshotParams(Uri streamUri)
        {
            // The 32-bit hash of a fresh Guid, widened to ulong, becomes the request id.
            var newId = (ulong)Guid.NewGuid().GetHashCode();
            var snapshotParams = new SqxSnapshotParams
            {
                Size = Marshal.SizeOf(typeof(SqxSnapshotParams)),
                SnapshotCallback = this.SnapShotCallback,
                CaptureHandle = UIntPtr.Zero,
                UrlInAnsi = IntPtr.Zero,
                UrlInUnicode = streamUri.AbsoluteUri,
                Error = SqxErrorCode.SOLLETRO_S_OK,
                DeviceTypes = 0,
                UserData = newId
            };
            var bitmapCallbackInformation = new BitmapCallbackInformation
            {
                SnapShotCompleted = new AutoResetEvent(false),
                Error = (int) SqxErrorCode.SOLLETRO_S_OK,
                Id = newId,
                SnapshotParams = snapshotParams
            };
            bitmapCallbackInformation.SnapshotParamsPointer = MarshalSqxSnapshotParamsStruct(snapshotParams);
            // If the id is already present, the existing entry is kept; the new entry is still
            // returned to the caller.
            this.callbackInformationEntries.AddOrUpdate(bitmapCallbackInformation.Id, bitmapCallbackInformation,
                (i, c) => c);
            return bitmapCallbackInformation;
        }

        /// <summary>
        /// Allocates unmanaged memory sized to the struct and copies the struct into it; the caller
        /// must free the pointer with Marshal.FreeHGlobal.
        /// </summary>
        private static IntPtr MarshalSqxSnapshotParamsStruct(SqxSnapshotParams snapshotParams)
        {
            IntPtr GetStructPointer(object snapshotParamsObject)
            {
                var structPointer = Marshal.AllocHGlobal(Marshal.SizeOf(snapshotParamsObject));
                Marshal.StructureToPtr(snapshotParamsObject, structPointer, false);
                return structPointer;
            }

            return GetStructPointer(snapshotParams);
        }

        private SqxErrorCode SnapShotCallback(SqxErrorCode error, ulong userData, ref SolletroMediaSample solletroMediaSample,
            ref SqxSnapshotParams snapshotParams)
        {
            var id = userData;
            
            if (!this.callbackInformationEntries.TryGetValue(id, out var currentCallbackInformation))
            {
                throw new SqxComponentException((int)SqxErrorCode.SOLLETRO_S_OK, nameof(SnapShotCallback), "Received SqxSnapShotCallback with invalid id");
            }
            
            var newCallBackInformation = currentCallbackInformation;

            // A size the native side reports that differs from the managed marshalled size means
            // the struct layouts do not agree, so the result is treated as an illegal argument and
            // no data is read.
            if (error == SqxErrorCode.SOLLETRO_S_OK &&
                snapshotParams.Size != Marshal.SizeOf<SqxSnapshotParams>(snapshotParams))
            {
                error = SqxErrorCode.SOLLETRO_E_ILLEGALARGUMENT;
            }

            newCallBackInformation.Error = (int)error;
            if (error == SqxErrorCode.SOLLETRO_S_OK)
            {
                // The header must be copied first, because CopyBitmap needs its width, height and
                // bit count and refuses a header whose Size is zero.
                CopyBitmapInfoHeader(snapshotParams, ref newCallBackInformation);
                CopyBitmap(snapshotParams, ref newCallBackInformation);
            }
            // Stores the updated copy only if the entry still equals the one read above.
            this.callbackInformationEntries.TryUpdate(id, newCallBackInformation, currentCallbackInformation);
            // Signals the event that the waiting CreateBitmapSnapshot call is blocked on.
            currentCallbackInformation.SnapShotCompleted.Set();

            // The native call is always told OK; any failure reaches the caller through the Error
            // stored in the entry.
            return SqxErrorCode.SOLLETRO_S_OK;
        }

        private void CopyBitmap(SqxSnapshotParams snapshotParams, ref BitmapCallbackInformation callbackInformation)
        {
            if (snapshotParams.BitmapPointer == IntPtr.Zero || callbackInformation.BitmapInfoHeader.Size == 0)
            {
                callbackInformation.Bitmap = null;
                callbackInformation.Error = (int)SqxErrorCode.SOLLETRO_E_ILLEGALARGUMENT;
                return;
            }

            var newBitmapInfoHeader = callbackInformation.BitmapInfoHeader;
            try
            {
                var pixelFormat = GetPixelFormat(newBitmapInfoHeader);
                // Takes the absolute value of the height: -480 squares to 230400, and the square
                // root gives 480.
                int height = (int)Math.Sqrt(newBitmapInfoHeader.Height * newBitmapInfoHeader.Height);
                callbackInformation.Bitmap = new Bitmap(newBitmapInfoHeader.Width, height);
                var rectangle = new Rectangle(0, 0, callbackInformation.Bitmap.Width, height);
                var lockedBitmapData =
                    callbackInformation.Bitmap.LockBits(rectangle, ImageLockMode.ReadWrite, pixelFormat);
                // Copies height times stride bytes, so the native buffer must hold at least that
                // much: 640 pixels at 4 bytes gives a stride of 2560, and 480 rows give 1,228,800
                // bytes.
                NativeMsvcrt.Memcpy(lockedBitmapData.Scan0, snapshotParams.BitmapPointer,
                    new UIntPtr((uint)(height * lockedBitmapData.Stride)));
                callbackInformation.Bitmap.UnlockBits(lockedBitmapData);
            }
            catch (Exception)
            {
                // Any failure here, including the unsupported bit count from GetPixelFormat,
                // leaves no bitmap and an illegal-argument error.
                callbackInformation.Bitmap = null;
                callbackInformation.Error = (int)SqxErrorCode.SOLLETRO_E_ILLEGALARGUMENT;
            }
        }

        private static PixelFormat GetPixelFormat(BitmapInfoHeader bitmapInfoHeader)
        {
            // Rounds bit count up to whole bytes per pixel: 32 gives (32+7)/8 = 4 and is accepted,
            // while 24 gives 3 and throws.
            return (bitmapInfoHeader.BitCount + 7) / 8 == 4 ? PixelFormat.Format32bppRgb :
                throw new ArgumentException(nameof(bitmapInfoHeader.BitCount));
        }

        private static void CopyBitmapInfoHeader(SqxSnapshotParams snapshotParams,
            ref BitmapCallbackInformation callbackInformation)
        {
            if (snapshotParams.BitmapPointer == IntPtr.Zero || snapshotParams.BitmapInfoHeaderPointer == IntPtr.Zero)
            {
                // An empty header makes CopyBitmap fail as well; the error set here stays, because
                // CopyBitmap only writes Error on failure.
                callbackInformation.BitmapInfoHeader = new BitmapInfoHeader();
                callbackInformation.Error = (int)SqxErrorCode.SOLLETRO_E_ILLEGALARGUMENT;
                return;
            }

            try
            {
                var bitmapInfoHeader = (BitmapInfoHeader)Marshal.PtrToStructure(snapshotParams.BitmapInfoHeaderPointer,
                    typeof(BitmapInfoHeader));
                // Copies the header field by field out of the marshalled struct.
                callbackInformation.BitmapInfoHeader = new BitmapInfoHeader
                {
                    Size = bitmapInfoHeader.Size,
                    Width = bitmapInfoHeader.Width,
                    Height = bitmapInfoHeader.Height,
                    Planes = bitmapInfoHeader.Planes,
                    BitCount = bitmapInfoHeader.BitCount,
                    Compression = bitmapInfoHeader.Compression,
                    SizeImage = bitmapInfoHeader.SizeImage,
                    XPelsPerMeter = bitmapInfoHeader.XPelsPerMeter,
                    YPelsPerMeter = bitmapInfoHeader.YPelsPerMeter,
                    ClrUsed = bitmapInfoHeader.ClrUsed,
                    ClrImportant = bitmapInfoHeader.ClrImportant
                };
            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is ArgumentException)
            {
                callbackInformation.BitmapInfoHeader = new BitmapInfoHeader();
                callbackInformation.Error = (int)SqxErrorCode.SOLLETRO_E_ILLEGALARGUMENT;
            }
        }
    }
}
