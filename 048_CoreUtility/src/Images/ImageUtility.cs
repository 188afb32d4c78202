/*
 * Builds a WPF BitmapImage from an in-memory image stream.
 */
namespace Core.Utility.Images
{
    using System.IO;
    using System.Windows.Media.Imaging;

    public class ImageUtility : IImageUtility
    {
        public BitmapImage CreateBitmapImageFromMemoryStream(MemoryStream memoryStream)
        {
            // Rewinds the stream so one that was just written is read from its start.
            memoryStream.Position = 0;
            var bitmap = new BitmapImage();

            bitmap.BeginInit();
            bitmap.StreamSource = memoryStream;
            // OnLoad decodes the image during EndInit, so the stream may be disposed after this
            // returns.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.EndInit();

            return bitmap;
        }
    }
}
