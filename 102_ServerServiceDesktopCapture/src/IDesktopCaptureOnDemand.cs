namespace Server.Service.DesktopCapture
{
    using Server.Domain.Enums;
    using Server.WebAPI.Interface.Models;

    /// <summary>
    /// Captures the wall's desktop when a client asks for it.
    /// </summary>
    public interface IDesktopCaptureOnDemand
    {
        /// <summary>
        /// Captures the desktop at the resolution, or at its own size when none is given.
        /// </summary>
        DesktopCaptureDto GetDesktopCapture(CaptureResolution? resolution);
    }
}
