namespace DesktopServer.DisplayControl.Interface.Services
{
    public interface IPropertyUpdateService
    {
    }
}
