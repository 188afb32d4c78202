using System;
using System.Diagnostics;
using System.Threading.Tasks;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Services;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// One run of a wall server process; its start-up is complete when the wall connects to the internal callback hub
    /// with its id, and it is shut down through the hub, or ended when it never connected; one that cannot be started has
    /// exited at once
    /// </summary>
    public class WallProcess : IWallProcess
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IInternalCallbackHubService internalCallbackHubService;
        private IWall wall;
        private Process process;

        public WallProcess(IInternalCallbackHubService internalCallbackHubService)
        {
            this.internalCallbackHubService = internalCallbackHubService;
        }

        public event EventHandler ProcessExited;

        public event EventHandler StartupInitiated;

        public event EventHandler StartupComplete;

        public int ProcessId { get; private set; }

        public void StartWallProcess(IWall wall, ProcessStartInfo processStartInfo)
        {
            this.wall = wall;
            internalCallbackHubService.WallConnected += OnWallConnected;

            Logger.Info($"Starting wall {wall.WallConfig.WallName}: {processStartInfo.FileName} {processStartInfo.Arguments}");
            process = new Process { StartInfo = processStartInfo, EnableRaisingEvents = true };
            process.Exited += OnProcessExited;
            try
            {
                process.Start();
            }
            catch
            {
                OnProcessExited(this, EventArgs.Empty);
                throw;
            }

            ProcessId = process.Id;
            StartupInitiated?.Invoke(this, EventArgs.Empty);
        }

        public async Task InitiateShutdownAsync()
        {
            if (wall.SignalRConnectionId != null)
            {
                await internalCallbackHubService.InitiateShutdownAsync(wall);
            }
            else if (!process.HasExited)
            {
                process.Kill();
            }

            await Task.Run(() => process.WaitForExit());
        }

        private void OnWallConnected(object sender, WallConnectedEventArgs e)
        {
            if (e.WallId == wall.Id)
            {
                StartupComplete?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnProcessExited(object sender, EventArgs e)
        {
            internalCallbackHubService.WallConnected -= OnWallConnected;
            Logger.Info($"Wall {wall.WallConfig.WallName} process {ProcessId} exited");
            ProcessExited?.Invoke(this, EventArgs.Empty);
        }
    }
}
