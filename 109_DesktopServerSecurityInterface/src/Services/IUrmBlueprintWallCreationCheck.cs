namespace DesktopServer.Security.Interface.Services
{
    public interface IUrmBlueprintWallCreationCheck
    {
        bool DoesUserHaveCreateWallAccess(string domainUserName);
    }
}
