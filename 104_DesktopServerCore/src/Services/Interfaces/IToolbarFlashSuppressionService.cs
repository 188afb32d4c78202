namespace DesktopServer.Core.Services.Interfaces
{
    public interface IToolbarFlashSuppressionService
    {
        void InstallHook();

        void UninstallHook();
    }
}
