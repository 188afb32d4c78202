namespace Server.Service.DesktopCapture
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using Server.Domain.Enums;
    using Server.WebAPI.Interface.Models;

    public class DesktopCaptureProvider : IDesktopCaptureProvider
    {
        private const long HighestQuality = 90;

        private const long QualityStep = 10;

        public DesktopCaptureDto GetDesktopCapture(CaptureResolution resolution, int maximumImageSizeInBytes)
        {
            var desktop = SystemInformation.VirtualScreen;

            using (var capture = new Bitmap(desktop.Width, desktop.Height, PixelFormat.Format24bppRgb))
            {
                using (var graphics = Graphics.FromImage(capture))
                {
                    graphics.CopyFromScreen(desktop.Location, Point.Empty, desktop.Size);
                }

                using (var scaled = new Bitmap(capture, ScaleToFit(desktop.Size, resolution)))
                {
                    return new DesktopCaptureDto { DesktopCapture = this.Encode(scaled, maximumImageSizeInBytes) };
                }
            }
        }

        /// <summary>
        /// The desktop's size scaled down, keeping its shape, to fit the resolution; Automatic keeps the desktop's own size.
        /// </summary>
        private static Size ScaleToFit(Size desktopSize, CaptureResolution resolution)
        {
            Size bounds;
            switch (resolution)
            {
                case CaptureResolution.Resolution4K:
                    bounds = new Size(3840, 2160);
                    break;
                case CaptureResolution.Resolution2K:
                    bounds = new Size(2560, 1440);
                    break;
                case CaptureResolution.ResolutionFhd:
                    bounds = new Size(1920, 1080);
                    break;
                case CaptureResolution.ResolutionHd:
                    bounds = new Size(1280, 720);
                    break;
                default:
                    return desktopSize;
            }

            var scale = Math.Min(1.0, Math.Min((double)bounds.Width / desktopSize.Width, (double)bounds.Height / desktopSize.Height));

            return new Size(Math.Max(1, (int)(desktopSize.Width * scale)), Math.Max(1, (int)(desktopSize.Height * scale)));
        }

        /// <summary>
        /// Encodes the image as JPEG, lowering the quality until it fits the size; the lowest quality is kept if none fits.
        /// </summary>
        private byte[] Encode(Image image, int maximumImageSizeInBytes)
        {
            var jpegEncoder = ImageCodecInfo.GetImageEncoders().First(e => e.FormatID == ImageFormat.Jpeg.Guid);
            byte[] encoded = null;

            for (var quality = HighestQuality; quality > 0; quality -= QualityStep)
            {
                using (var stream = new MemoryStream())
                using (var parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                    image.Save(stream, jpegEncoder, parameters);
                    encoded = stream.ToArray();
                }

                if (encoded.Length <= maximumImageSizeInBytes)
                {
                    break;
                }
            }

            return encoded;
        }
    }
}
