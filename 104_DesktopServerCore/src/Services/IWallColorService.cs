namespace DesktopServer.Core.Services
{
    public interface IWallColorService
    {
        int GetNextWallColorIndex();
    }
}
