/*
 * Declares the contract for desktop capture: Initialise, RegisterDesktopCapture for a wall, start
 * and stop, with updates reported through DesktopCaptureImageUpdated.
 */
using System;
using Client.ServiceReference.EventArgsModels;

namespace Client.WallController.DesktopCapture.Interfaces
{
    public interface IDesktopCaptureHandler
    {
        event EventHandler<DesktopCaptureImageUpdatedEventArgs> DesktopCaptureImageUpdated;
        bool IsDesktopCaptureActive { get; }

        bool IsDesktopCaptureEnabled { get; }
        void Initialise();
        void RegisterDesktopCapture(IWall wall);
        void StartDesktopCapture();
        void StopDesktopCapture();
        void Dispose();
    }
}
