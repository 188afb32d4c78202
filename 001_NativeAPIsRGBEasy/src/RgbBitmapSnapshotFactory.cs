/*
 * Captures one frame from an RGB input into a new 32bpp Bitmap. It locks the bitmap's pixel
 * buffer, passes its pointer and a marshalled header to the native snapshot call, then blocks
 * until BitmapSnapshotCallback signals. A per-request entry in a concurrent dictionary, keyed by a
 * random id that the native call hands back as user data, carries the wait event, the unmanaged
 * header pointer and any error from the callback back to the waiting caller. In the finally block
 * the entry is removed, its event and header memory are released, and the bitmap is unlocked and,
 * unless the snapshot succeeded, disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using NativeAPIs.RGBEasy.Interfaces;
using NativeAPIs.RgbManaged;
using NativeAPIs.RgbManaged.Capture.Native;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Bitmaps;
using NativeAPIs.Shared.Windows;

namespace NativeAPIs.RGBEasy
{
    /// <summary>
    /// Per-request state shared by the waiting caller and the callback; as a struct, every
    /// TryGetValue returns a copy, so a changed Error must be written back to the dictionary, while
    /// the event reference is shared by all copies.
    /// </summary>
    internal struct BitmapCallbackInformation
    {
        public AutoResetEvent SnapShotCompleted { get; set; }
        public int Error { get; set; }
        public ulong Id { get; set; }
        /// <summary>
        /// Unmanaged copy of the header, allocated in MarshalBitmapInfoHeaderStruct and freed in
        /// CreateBitmapSnapshot's finally block.
        /// </summary>
        public IntPtr BitmapInfoHeaderPointer { get; set; }
    }

    public class RgbBitmapSnapshotFactory : IRgbBitmapSnapshotFactory
    {
        private readonly RgbManaged.RgbManaged rgbApi;
        /// <summary>
        /// The callback finds its request only through this map, using the userData id it receives.
        /// </summary>
        private readonly ConcurrentDictionary<ulong, BitmapCallbackInformation> callbackInformationEntries =
            new ConcurrentDictionary<ulong, BitmapCallbackInformation>();

        public RgbBitmapSnapshotFactory(RgbManaged.RgbManaged rgbApi)
        {
	        this.rgbApi = rgbApi;
        }

        public Bitmap CreateBitmapSnapshot(IRgbInput input)
        {
            // A false result means the signal size was rejected, and null is returned before any
            // native call or lock.
            if (!CreateBitmapAndHeader(input, out var bitmapInfoHeader, out var bitmap))
            {
	            return null;
            }

            // The pixels are locked before the native call so Scan0 stays fixed while the native
            // side writes into it; they are unlocked only after the wait.
            var lockedbitmap = GetLockedBitmapBuffer(bitmap);
            var currentSnapshotBuffer = lockedbitmap.Scan0;
            var currentSnapshotBufferDataInformation = new BitmapCallbackInformation();
            var snapshotSucceeded = false;
            try
            {
	            currentSnapshotBufferDataInformation = CreateCallbackEntry(bitmapInfoHeader);
                rgbApi.BitmapSnapshotCallback((uint)input.InputNumber, currentSnapshotBufferDataInformation.BitmapInfoHeaderPointer, currentSnapshotBuffer, BitmapSnapshotCallback, currentSnapshotBufferDataInformation.Id);
                // Waits with no timeout until BitmapSnapshotCallback sets the event.
                currentSnapshotBufferDataInformation.SnapShotCompleted.WaitOne();
                // The entry is read again because the callback stores Error in the dictionary, not
                // in this local copy.
                currentSnapshotBufferDataInformation = UpdateCallbackInformation(currentSnapshotBufferDataInformation.Id);
                if (currentSnapshotBufferDataInformation.Error != 0)
                {
                    throw new RgbComponentException(currentSnapshotBufferDataInformation.Error, nameof(CreateBitmapSnapshot));
                }
                snapshotSucceeded = true;
            }
            catch (RgbComponentException ex)
            {
                SdkLogging.Log(ex.ErrorCode, nameof(CreateBitmapSnapshot));
                throw;
            }
            finally
            {
                // TryRemove overwrites the local with the stored entry, or with a default one if
                // the id is absent, so the null and IntPtr.Zero checks below are needed.
                callbackInformationEntries.TryRemove(currentSnapshotBufferDataInformation.Id, out currentSnapshotBufferDataInformation);
                UnlockBitmapBufferPointer(bitmap, lockedbitmap);
                // On success the caller owns the returned bitmap; on any failure, including
                // exceptions other than RgbComponentException that pass unlogged, it is disposed
                // here.
                if (!snapshotSucceeded)
                {
                    bitmap.Dispose();
                }
                currentSnapshotBufferDataInformation.SnapShotCompleted?.Dispose();
                if (currentSnapshotBufferDataInformation.BitmapInfoHeaderPointer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(currentSnapshotBufferDataInformation.BitmapInfoHeaderPointer);
                }
            }
            return bitmap;
        }

        private BitmapCallbackInformation UpdateCallbackInformation(ulong key)
        {
            return callbackInformationEntries.TryGetValue(key, out var returnValue) ? returnValue : throw new ArgumentException("Invalid key");
        }

	    private static bool CreateBitmapAndHeader(IRgbInput input, out BitmapInfoHeader bitmapInfoHeader, out Bitmap bitmap)
	    {
		    try
		    {
                var width = input.Signal.CaptureWidth;
                var height = input.Signal.CaptureHeight;
                // Protected inputs are captured at an eighth of each side, e.g. 1920x1080 becomes
                // 240x135; a side of 8 or less throws and is caught below.
                if (input.IsHdmiProtected)
                {
                    if (input.Signal.CaptureWidth > 8 && input.Signal.CaptureHeight > 8)
                    {
                        width = input.Signal.CaptureWidth / 8;
                        height = input.Signal.CaptureHeight / 8;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException(nameof(input.Signal));
                    }
                }
                bitmapInfoHeader = BitmapHelper.CreateBitmapInfoheaderFromSizeAndFormat(width, height,
                    PixelFormat.Format32bppRgb);
                bitmap = new Bitmap(width, height,
                    PixelFormat.Format32bppRgb);
		    }
		    catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is ArgumentException)
		    {
			    bitmap = null;
			    bitmapInfoHeader = new BitmapInfoHeader();
			    return false;
		    }
		    return true;
		}

        /// <summary>
        /// Allocates unmanaged memory sized to the header and copies it in; the caller owns the
        /// pointer and must free it with FreeHGlobal.
        /// </summary>
        private static IntPtr MarshalBitmapInfoHeaderStruct(BitmapInfoHeader bitmapInfoheader)
        {
            IntPtr GetStructPointer(object bitmapInfoheaderObject)
            {
                var headerPointer = Marshal.AllocHGlobal(Marshal.SizeOf(bitmapInfoheaderObject));
                Marshal.StructureToPtr(bitmapInfoheader, headerPointer, false);
                return headerPointer;
            }

            return GetStructPointer(bitmapInfoheader);
        }

        private static BitmapData GetLockedBitmapBuffer(Bitmap bitmap)
        {
            var scanArea = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            var lockedbitmap = bitmap.LockBits(scanArea, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            return lockedbitmap;
        }

	    private BitmapCallbackInformation CreateCallbackEntry(BitmapInfoHeader bitmapInfoHeader)
	    {
			// The id is a random Guid's hash code cast to ulong, so in an unchecked context a
			// negative hash becomes a very large id.
			var currentSnapshotBufferDataInformation = new BitmapCallbackInformation
			{
				SnapShotCompleted = new AutoResetEvent(false),
				Error = 0,
				Id = (ulong)Guid.NewGuid().GetHashCode(),
				BitmapInfoHeaderPointer =
					MarshalBitmapInfoHeaderStruct(bitmapInfoHeader)
			};
		    callbackInformationEntries.AddOrUpdate(currentSnapshotBufferDataInformation.Id,
			    currentSnapshotBufferDataInformation, (i, dataInformation) => dataInformation);
		    return currentSnapshotBufferDataInformation;
	    }

		/// <summary>
		/// Looks up the request by userData, stores a non-zero error, then releases the thread
		/// blocked in CreateBitmapSnapshot.
		/// </summary>
		private void BitmapSnapshotCallback(IntPtr rgbHandle, uint error, ref RgbFrameData frameData, ulong userData)
		{
			var key = userData;
			if (!callbackInformationEntries.TryGetValue(key, out var returnValue))
			{
				throw  new RgbComponentException(0, nameof(BitmapSnapshotCallback), "Received BitmapSnapshotCallback with invalid id");
			}
			if (error != 0)
			{
				// temp keeps the unchanged copy so TryUpdate replaces the entry only if it still
				// equals what was read.
				var temp = returnValue;
				returnValue.Error = (int)error;
				callbackInformationEntries.TryUpdate(key, returnValue, temp);
			}
			returnValue.SnapShotCompleted.Set();
		}

		private static void UnlockBitmapBufferPointer(Bitmap bitmap, BitmapData lockedBitmap)
        {
            bitmap.UnlockBits(lockedBitmap);
        }
    }
}
