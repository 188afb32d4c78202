using DesktopServer.Core.Enums;

namespace DesktopServer.Core.Services
{
    public interface IWallProcessBuilder
    {
        void AddWallStartupFlag(WallStartupFlags flag);
    }
}
