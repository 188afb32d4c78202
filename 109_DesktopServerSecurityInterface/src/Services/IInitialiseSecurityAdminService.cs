namespace DesktopServer.Security.Interface.Services
{
    public interface IInitialiseSecurityAdminService
    {
        void Initialise();
    }
}
