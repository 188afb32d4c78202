/*
 * Imports directory users by GUID asynchronously, or one soft-deleted user synchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Security.Service.Ldap
{
    public interface ILdapImporter
    {
        Task ImportUsers(IEnumerable<string> userGuids);

        void ImportSoftDeletedUser(string userGuid);
    }
}
