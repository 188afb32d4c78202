using System;
using DesktopServer.Core.Interface.Services;
using NativeAPIs.SolletroDesktopEasy;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Reads the screens and display groups of the display driver's desktop at start-up
    /// </summary>
    public class SolletroDesktopService : ISolletroDesktopService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly ISolletroDesktop solletroDesktop;

        public SolletroDesktopService(ISolletroDesktop solletroDesktop)
        {
            this.solletroDesktop = solletroDesktop;
        }

        public event EventHandler SolletroDesktopInitialised;

        public void Initialise()
        {
            solletroDesktop.Initialise();
            Logger.Info($"Desktop initialised: {solletroDesktop.NordeviaScreens.Count} screens, {solletroDesktop.DisplayGroups.Count} display groups");
            SolletroDesktopInitialised?.Invoke(this, EventArgs.Empty);
        }
    }
}
