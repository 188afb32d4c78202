/*
 * Supplies the user principal name of the current user as text.
 */
namespace SecurityInfrastructure
{
    public interface IUserPrincipalProxy
    {
        string GetCurrentUserPrincipalName();
    }
}
