/*
 * Looks up AccountManagement UserPrincipal objects for the current user or for a given principal
 * name.
 */
using System.DirectoryServices.AccountManagement;
namespace SecurityInfrastructure
{
    public interface IWindowsIdentityUserPrincipalProxy
    {
        UserPrincipal GetCurrentUserPrincipal();
        UserPrincipal GetUserPrincipalForUserPrincipalName(string userPrincipalName);
    }
}
