using System.Diagnostics;
using DesktopServer.Core.Enums;
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Services
{
    public interface IWallProcessBuilder
    {
        void AddWallStartupFlag(WallStartupFlags flag);

        ProcessStartInfo BuildStartInfo(IWall wall);
    }
}
