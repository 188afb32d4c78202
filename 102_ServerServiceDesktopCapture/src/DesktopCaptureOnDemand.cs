namespace Server.Service.DesktopCapture
{
    using Server.Domain.Enums;
    using Server.WebAPI.Interface.Models;

    public class DesktopCaptureOnDemand : IDesktopCaptureOnDemand
    {
        private readonly IDesktopCaptureProvider desktopCaptureProvider;

        public DesktopCaptureOnDemand(IDesktopCaptureProvider desktopCaptureProvider)
        {
            this.desktopCaptureProvider = desktopCaptureProvider;
        }

        public DesktopCaptureDto GetDesktopCapture(CaptureResolution? resolution)
        {
            return this.desktopCaptureProvider.GetDesktopCapture(resolution ?? CaptureResolution.Automatic, int.MaxValue);
        }
    }
}
