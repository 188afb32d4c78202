/*
 * Contract for initialising capture support and creating DesktopCapture objects for a bitmap and
 * screen area.
 */
using System.Drawing;

namespace NativeAPIs.DesktopCaptureEasy
{
    public interface IDesktopCaptureFactory
    {
        void Initialise();

        DesktopCapture CreateDesktopCapture(Bitmap outputBitmap, Rectangle desktopArea);
    }
}
