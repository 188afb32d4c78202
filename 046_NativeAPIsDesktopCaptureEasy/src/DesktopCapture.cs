/*
 * Copies a rectangle of the desktop into a caller-supplied Bitmap through a native capture API.
 * The bitmap's pixels are pinned with LockBits and their address is handed to the native side.
 * That setup runs only once both a bitmap and a non-empty area are set, in either order, and
 * changing either one unlocks and reconfigures. UpdateOutputBitmap then clears the buffer, asks
 * the native side to refresh it and copies the result into the bitmap. Work on the shared pointers
 * runs under one lock.
 */
using Core.Utility;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using NativeAPIs.DesktopCaptureManaged;
using NativeAPIs.Shared.Bitmaps;

namespace NativeAPIs.DesktopCaptureEasy
{
    public sealed class DesktopCapture : IDisposable
    {
        [DllImport("kernel32.dll", SetLastError = false)]
        static extern void CopyMemory(IntPtr dest, IntPtr src, uint count);

        [DllImport("kernel32.dll", SetLastError = false)]
        static extern void RtlZeroMemory(IntPtr dst, int length);

        private const int BitsPerByte = 8;

        /// <summary>
        /// Serialises reconfiguration, frame updates, bitmap copies and disposal, since all of them
        /// touch the locked bitmap and its pointers.
        /// </summary>
        private readonly object lockObj = new object();

        private Rectangle desktopRectangleToCapture;
        private Bitmap outputBitmap;
        /// <summary>
        /// Starts as the locked bitmap's Scan0 but is passed by ref to the native configure call,
        /// which may replace it; zero means the bitmap is not currently locked.
        /// </summary>
        private IntPtr bufferPointer = IntPtr.Zero;
        private IntPtr infoPointer = IntPtr.Zero;
        private BitmapData outputBitmapLockData;

        internal DesktopCapture(DesktopCaptureManaged.DesktopCaptureManaged captureApi)
        {
            DesktopCaptureApi = captureApi;
            SafeHandle = DesktopCaptureApi.CreateDesktopCapture();
        }

        public bool IsCapturing { get; set; }

        internal DesktopCaptureSafeHandle SafeHandle { get; }

        internal DesktopCaptureManaged.DesktopCaptureManaged DesktopCaptureApi { get; }

        public void SetDesktopAreaToCapture(Rectangle areaToCapture)
        {
            areaToCapture.ThrowIfNull(nameof(areaToCapture));
            IsCapturing = false;

            // An empty area returns here, leaving any previous configuration in place and
            // IsCapturing false.
            if (areaToCapture.IsEmpty) return;

            lock (lockObj)
            {
                desktopRectangleToCapture = areaToCapture;

                // Without a bitmap there is nothing to lock yet; SetOutputBitmap runs the
                // configuration once a bitmap arrives.
                if (outputBitmap != null)
                {
                    FreePointers();
                    ConfigureDesktopCapture();
                }
            }
        }

        public void SetOutputBitmap(Bitmap outputBitmap)
        {
            outputBitmap.ThrowIfNull(nameof(outputBitmap));

            lock (lockObj)
            {
                FreePointers();

                this.outputBitmap = outputBitmap;

                if (desktopRectangleToCapture != Rectangle.Empty)
                {
                    ConfigureDesktopCapture();
                }
            }

            IsCapturing = true;
        }

        public void UpdateOutputBitmap()
        {
            IsCapturing = true;

            lock (lockObj)
            {
                if (outputBitmapLockData == null || bufferPointer == IntPtr.Zero) return;

                // Byte count of the locked pixel block, e.g. a 1920-wide 32bpp bitmap has stride
                // 7680, and with height 1080 that gives 8,294,400 bytes.
                int length = outputBitmapLockData.Stride * outputBitmapLockData.Height;
                RtlZeroMemory(bufferPointer, length);

                DesktopCaptureApi.UpdateCapture(SafeHandle);

                CopyMemory(
                    outputBitmapLockData.Scan0,
                    bufferPointer,
                    (uint)length);
            }
        }

        public Bitmap GetBitmapCopy()
        {
            lock (lockObj)
            {
                var bmp = outputBitmap;
                return bmp != null ? (Bitmap) bmp.Clone() : null;
            }
        }
        
        private void FreePointers()
        {
            if (bufferPointer == IntPtr.Zero) return;

            // Releases the LockBits taken in ConfigureDesktopCapture; outputBitmapLockData keeps
            // its old value, so bufferPointer is the flag the other methods check.
            outputBitmap.UnlockBits(outputBitmapLockData);
            bufferPointer = IntPtr.Zero;
        }

        private void ConfigureDesktopCapture()
        {
            IsCapturing = false;

            infoPointer = outputBitmap.BitmapInfoPointerFromBitmap();
            var bmpRect = new Rectangle(0, 0, outputBitmap.Width, outputBitmap.Height);

            outputBitmapLockData = outputBitmap.LockBits(
                bmpRect,
                ImageLockMode.ReadWrite,
                outputBitmap.PixelFormat);
            bufferPointer = outputBitmapLockData.Scan0;
            // Keeps the original header pointer, because the ref call below may overwrite
            // infoPointer; the saved pointer is freed afterwards.
            var headerPointer = infoPointer;

            DesktopCaptureApi
                .ThrowIfNull(nameof(DesktopCaptureApi))
                .ConfigureDesktopCapture(
                    SafeHandle,
                    desktopRectangleToCapture,
                    outputBitmap.Size,
                    Image.GetPixelFormatSize(outputBitmap.PixelFormat) / BitsPerByte,
                    ref bufferPointer,
                    ref infoPointer);

            Marshal.FreeHGlobal(headerPointer);
        }

        public void Dispose()
        {
            IsCapturing = false;

            lock (lockObj)
            {
                // The output bitmap is unlocked here but not disposed.
                FreePointers();
                DesktopCaptureApi.ThrowIfNull(nameof(DesktopCaptureApi))
                    .FreeCapture(SafeHandle);
            }
        }
    }
}
