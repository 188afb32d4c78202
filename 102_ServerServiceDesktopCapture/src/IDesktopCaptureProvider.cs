namespace Server.Service.DesktopCapture
{
    using Server.Domain.Enums;
    using Server.WebAPI.Interface.Models;

    /// <summary>
    /// Captures the wall's desktop as a JPEG image.
    /// </summary>
    public interface IDesktopCaptureProvider
    {
        /// <summary>
        /// Captures the whole desktop, scaled down to fit the resolution, encoded to at most the given size where it can be.
        /// </summary>
        DesktopCaptureDto GetDesktopCapture(CaptureResolution resolution, int maximumImageSizeInBytes);
    }
}
