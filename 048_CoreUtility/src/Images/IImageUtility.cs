/*
 * Turns image data held in a MemoryStream into a WPF BitmapImage.
 */
using System.IO;
using System.Windows.Media.Imaging;

namespace Core.Utility.Images
{
    public interface IImageUtility
    {
        BitmapImage CreateBitmapImageFromMemoryStream(MemoryStream memoryStream);
    }
}
