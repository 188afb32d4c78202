/*
 * Owns one DesktopCaptureManaged instance, loads it in Initialise and shares it with every
 * DesktopCapture it creates; disposing the factory disposes that shared API.
 */
using System;
using System.Drawing;
using NativeAPIs.DesktopCaptureManaged;

namespace NativeAPIs.DesktopCaptureEasy
{
    public sealed class DesktopCaptureFactory : IDisposable, IDesktopCaptureFactory
    {
        private readonly DesktopCaptureManaged.DesktopCaptureManaged desktopCaptureManaged;

        private bool isInitalized;

        public DesktopCaptureFactory()
        {
            desktopCaptureManaged = new DesktopCaptureManaged.DesktopCaptureManaged();
        }

        public void Initialise()
        {
            // Once Load has succeeded, later calls return here; if Load throws, the flag stays
            // false.
            if (isInitalized) return;

            desktopCaptureManaged.Load();
            isInitalized = true;
        }

        public DesktopCapture CreateDesktopCapture(Bitmap outputBitmap, Rectangle desktopArea)
        {
            var desktopCapture = new DesktopCapture(desktopCaptureManaged);
            desktopCapture.SetOutputBitmap(outputBitmap);
            // Setting the area after the bitmap triggers the native configuration, because a
            // bitmap is already present.
            desktopCapture.SetDesktopAreaToCapture(desktopArea);

            return desktopCapture;
        }

        public void Dispose() 
            => desktopCaptureManaged.Dispose();
    }
}
