/*
 * Creates a user from a name, a user guid, a principal name and an e-mail.
 */
using SecurityInfrastructure.Entities;
namespace SecurityInfrastructure.Factories
{
    public interface ISecurityUserFactory
    {
        SecurityUser Create(string name, string userGuid, string userPrincipleName, string email);
    }
}
