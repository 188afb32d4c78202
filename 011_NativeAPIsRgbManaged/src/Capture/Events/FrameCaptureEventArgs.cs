using System;
using System.Runtime.InteropServices;

using NativeAPIs.RgbManaged.Capture.Native;

namespace NativeAPIs.RgbManaged.Capture.Events
{
    /// <summary>
    /// Class to wrap the callback information for RGBSetFrameCaptureHandler.
    /// Information passed to the callback includes the pointer to the BITMAPINFOHEADER,
    /// the pointer to the bitmap bits, the frame flags, and the timestamp for the frame.
    /// </summary>
    public class FrameCaptureEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor which initialises an instance of this class based on a RgbFrameData.
        /// </summary>
        /// <param name="pRgbFrameData">Pointer to an initialised RgbFrameData.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public FrameCaptureEventArgs(IntPtr pRgbFrameData)
        {
            if (pRgbFrameData == IntPtr.Zero) throw new ArgumentNullException("pRgbFrameData");

            // convert the unmanaged pointer into a managed structure
            var nativeFrameData = (RgbFrameData) Marshal.PtrToStructure(
                pRgbFrameData, typeof (RgbFrameData));

            BitmapInfo = nativeFrameData.BitmapInfoHeader;
            BitmapBits = nativeFrameData.BitmapBits;
            FrameFlags = nativeFrameData.FrameFlags;
            TimeStamp = nativeFrameData.TimeStamp;
        }

        /// <summary>
        /// The timestamp for the frame.
        /// </summary>
        public ulong TimeStamp { get; set; }

        /// <summary>
        /// The frame flags.
        /// </summary>
        public int FrameFlags { get; set; }

        /// <summary>
        /// The pointer to the BITMAPINFOHEADER.
        /// </summary>
        public IntPtr BitmapInfo  { get; set; }

        /// <summary>
        /// The pointer to the bitmap bits.
        /// </summary>
        public IntPtr BitmapBits { get; set; }
    }
}
