/*
 * Hands a WPF BitmapImage to event handlers. The image is stored as passed and cannot be replaced
 * afterwards.
 */
using System;
using System.Windows.Media.Imaging;

namespace Client.ServiceReference.EventArgsModels
{
    public class DesktopCaptureImageUpdatedEventArgs : EventArgs
    {
        public DesktopCaptureImageUpdatedEventArgs(BitmapImage bitmapImage)
        {
            BitmapImage = bitmapImage;
        }

        public BitmapImage BitmapImage { get; }
    }
}
