namespace DesktopServer.DisplayControl.Interface.Services
{
    public interface IDisplayPowerStateService
    {
    }
}
