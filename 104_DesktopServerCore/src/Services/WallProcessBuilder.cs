using System.Diagnostics;
using DesktopServer.Core.Enums;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Builds the start-up of wall server processes: the wall server worker with the wall's id, and the start-up flags that the command line asks for
    /// </summary>
    internal sealed class WallProcessBuilder : IWallProcessBuilder
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IComponentPathHelper componentPathHelper;

        private WallStartupFlags startupFlags = WallStartupFlags.None;

        public WallProcessBuilder(IComponentPathHelper componentPathHelper)
        {
            this.componentPathHelper = componentPathHelper;
        }

        public void AddWallStartupFlag(WallStartupFlags flag)
        {
            Logger.Info($"Wall startup flag added: {flag}");
            startupFlags |= flag;
        }

        public ProcessStartInfo BuildStartInfo(IWall wall)
        {
            var wallServerPath = componentPathHelper.WallServerPath;
            var arguments = $"-ID={wall.Id}";
            if (startupFlags.HasFlag(WallStartupFlags.DebugWalls))
            {
                arguments += " -debug";
            }

            if (startupFlags.HasFlag(WallStartupFlags.HoldWalls))
            {
                arguments += " -hold";
            }

            return new ProcessStartInfo(wallServerPath.FullName, arguments)
            {
                WorkingDirectory = System.IO.Path.GetDirectoryName(wallServerPath.FullName),
                UseShellExecute = false
            };
        }
    }
}
