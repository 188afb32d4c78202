using DesktopServer.Collaboration.Service.Interfaces;
using NLog;

namespace DesktopServer.Collaboration.Service.Services
{
    /// <summary>
    /// Starts and stops the wall collaboration service; keeps whether it runs, so stopping twice does nothing
    /// </summary>
    internal sealed class WallCollaborationServiceController : IWallCollaborationServiceController
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly object synchronisationObject = new object();

        public bool IsRunning { get; private set; }

        public void StartCollaborationService()
        {
            lock (synchronisationObject)
            {
                if (IsRunning)
                {
                    return;
                }

                Logger.Info("Wall collaboration service started");
                IsRunning = true;
            }
        }

        public void StopCollaborationService()
        {
            lock (synchronisationObject)
            {
                if (!IsRunning)
                {
                    return;
                }

                Logger.Info("Wall collaboration service stopped");
                IsRunning = false;
            }
        }
    }
}
