/*
 * Reads LdapUser records, either all users asynchronously or one user by GUID (sync or async) or
 * by UPN. Maybe marks a user that is not found.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utility;
using SecurityInfrastructure.Models;

namespace Security.Service.Ldap
{
    public interface ILdapReader
    {
        Task<IEnumerable<LdapUser>> GetAllUsersAsync();

        Task<Maybe<LdapUser>> FindUserByGuidAsync(string userGuid);

        Maybe<LdapUser> FindUserByGuid(string userGuid);

        Maybe<LdapUser> GetUserByUpn(string userPrincipalName);
    }
}
