using System;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using Core.Utility;
using NativeAPIs.DesktopCaptureManaged.Native;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Windows;

namespace NativeAPIs.DesktopCaptureManaged
{
    /// <summary>
    /// Wrapper for Desktop Capture DLL
    /// </summary>
    public class DesktopCaptureManaged : IDisposable
    {
        /// <summary>
        /// SDK Library Safe Handle 
        /// </summary>
        public SdkSafeHandle? LibraryHandle { get; set; }

            /// <summary>
        /// Tells us whether the native SDK is loaded
        /// </summary>
        public bool IsLibraryLoaded => LibraryHandle != null && !LibraryHandle.DangerousGetHandle().Equals(IntPtr.Zero);


        /// <summary>
        /// Returns the name of the component
        /// </summary>
        public string ComponentName => this.GetType().FullName!;

        /// <summary>
        /// Loads the SDK
        /// </summary>
        public virtual void Load()
        {
            try
            {
                IntPtr nativelibraryHandle;
                var retCode = NativeDesktopCaptureWrapper.DCaptLoad(out nativelibraryHandle);
                
                retCode.ThrowIfError(ComponentName);
                
                LibraryHandle = new SdkSafeHandle();
                LibraryHandle.SetSafeHandle(nativelibraryHandle);
            }
            catch (System.DllNotFoundException e)
            {
                throw new DllNotFoundException("DesktopCaptureManaged::Load", e);
            }
        }
        
        /// <summary>
        /// Creates a Desktop Capture instance
        ///
        /// MUST call 
        /// <see cref="FreeCapture"/>,
        /// and this class's,
        /// <see cref="Dispose"/> from it to prevent memory leaks
        /// </summary>
        /// <returns>NativeDesktopCaptureSafeHandle (pointer to native object pointer)</returns>
        public DesktopCaptureSafeHandle CreateDesktopCapture()
        {
            IntPtr nativeCaptureHandle;
            var retCode = NativeDesktopCaptureWrapper.DCaptCreateCapture(LibraryHandle!.DangerousGetHandle(), out nativeCaptureHandle);
            retCode.ThrowIfError(ComponentName);

            var captureHandle = new DesktopCaptureSafeHandle();
            captureHandle.SetSafeHandle(nativeCaptureHandle);

            return captureHandle;
        }
        

        /// <summary>
        /// Configure the desktop capture
        ///
        /// MUST free with
        /// <see cref="FreeCapture"/>
        /// </summary>
        /// <param name="captureHandle">Capture handle retrieved <see cref="CreateDesktopCapture"/></param>
        /// <param name="desktopCaptureRectangle">Desktop rectangle to be captured</param>
        /// <param name="outputBitmapSize">Width and height of the output bitmap containing the screenshot</param>
        /// <param name="bitsPerPixel">Bits per pixel of the output bitmap containing the screenshot</param>
        /// <param name="bufferPointer">Pointer to output bitmap pointer containing the captured screenshot</param>
        /// <param name="infoPointer">Pointer to Bitmap Info object</param>
        public void ConfigureDesktopCapture(DesktopCaptureSafeHandle captureHandle, Rectangle desktopCaptureRectangle, Size outputBitmapSize, int bitsPerPixel, ref IntPtr bufferPointer, ref IntPtr infoPointer)
        {
            captureHandle.ThrowIfNull(ComponentName);
            desktopCaptureRectangle.ThrowIfNull(ComponentName);
            outputBitmapSize.ThrowIfNull(ComponentName);
            bitsPerPixel.ThrowIfNull(ComponentName);
            bufferPointer.ThrowIfNull(ComponentName);
            infoPointer.ThrowIfNull(ComponentName);
            
            var win32Rectangle = new Win32Rect{Left = desktopCaptureRectangle.Left, Top = desktopCaptureRectangle.Top, Right = desktopCaptureRectangle.Right, Bottom = desktopCaptureRectangle.Bottom};
            var retCode = NativeDesktopCaptureWrapper.DCaptConfigureCapture(captureHandle.DangerousGetHandle(), ref win32Rectangle, ref outputBitmapSize, bitsPerPixel, 
                                                                            DeskCaptFlags.CaptureFlagOverlay, ref bufferPointer, ref infoPointer);
            
            retCode.ThrowIfError(ComponentName);
        }

        /// <summary>
        /// Updates the capture with the provided capture handle
        /// </summary>
        /// <param name="captureHandle">Capture handle retrieved from <see cref="CreateDesktopCapture"/></param>
        public void UpdateCapture(DesktopCaptureSafeHandle captureHandle)
        {
            captureHandle.ThrowIfNull(ComponentName);
            
            var retCode = NativeDesktopCaptureWrapper.DCaptUpdate(captureHandle.DangerousGetHandle());
            
            retCode.ThrowIfError(ComponentName);
        }
        
        /// <summary>
        /// Free's the Capture configuration from <see cref="ConfigureDesktopCapture"/>
        ///
        /// Call this before
        /// <see cref="Dispose"/>
        /// </summary>
        /// <param name="captureHandle">Capture object Handle <see cref="CreateDesktopCapture"/></param>
        public void FreeCapture(DesktopCaptureSafeHandle captureHandle)
        {
            captureHandle.ThrowIfNull(ComponentName);

            var retCode = NativeDesktopCaptureWrapper.DCaptFreeCapture(captureHandle.DangerousGetHandle());
            retCode.ThrowIfError(ComponentName);
        }

        
        
        #region IDisposable

        /// <summary>
        /// Frees the Native SDK library handle
        ///
        /// Must call
        /// <see cref="FreeCapture"/>
        /// before this, and it will unload the DLL
        /// </summary>
        public void Dispose()
        {   
            Dispose(true);
        }
        
        /// <summary>
        /// Frees the library handle that has been loaded used for the FreeLibrary function
        /// </summary>
        /// <param name="disposing">Whether to dispose the consumed resource of this instance</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!IsLibraryLoaded) return;
            var retCode = NativeDesktopCaptureWrapper.DCaptFree(LibraryHandle!.DangerousGetHandle());
            LibraryHandle = null;
            retCode.ThrowIfError(ComponentName);
        }


        #endregion
    }
}
