/*
 * Turns directory user identifiers into stored security users. Each identifier is looked up
 * through the LDAP reader. Found entries are mapped by the user factory from display name, GUID,
 * UPN and email, and the results are handed to the security repository. The bulk import collects
 * all found users and writes them in one repository call, while the soft-deleted path handles a
 * single user synchronously. Identifiers with no directory match are skipped without error.
 */
using Core.Utility;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Factories;
using Security.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Security.Service.Ldap
{
    public class LdapImporter : ILdapImporter
    {
        private readonly ILdapReader ldapReader;
        private readonly ISecurityUserFactory userFactory;
        private readonly ISecurityRepository securityRepository;

        public LdapImporter(ILdapReader ldapReader, ISecurityUserFactory userFactory, ISecurityRepository securityRepository)
        {
            ValueGuard.ThrowIfNull(ldapReader, nameof(ldapReader));
            ValueGuard.ThrowIfNull(userFactory, nameof(userFactory));
            ValueGuard.ThrowIfNull(securityRepository, nameof(securityRepository));
            
            this.ldapReader = ldapReader;
            this.userFactory = userFactory;
            this.securityRepository = securityRepository;
        }

        /// <summary>
        /// Lookups run one after another, each awaited before the next starts, so the total time
        /// grows with the number of identifiers. An identifier repeated in the input is looked up
        /// and mapped again, adding another user to the list each time.
        /// </summary>
        public async Task ImportUsers(IEnumerable<string> userGuids)
        {
            ValueGuard.ThrowIfNull(userGuids, "userGuids");

            var usersToImport = new List<SecurityUser>();

            foreach (var userGuid in userGuids)
            {
                var ldapUserInMaybe = await ldapReader.FindUserByGuidAsync(userGuid);
                if (ldapUserInMaybe.HasValue)
                {
                    var ldapUser = ldapUserInMaybe.Value;
                    var securityUser = userFactory.Create(ldapUser.DisplayName, ldapUser.UserGuid, ldapUser.Upn,
                        ldapUser.Email);
                    usersToImport.Add(securityUser);
                }
            }

            // An empty input, or one where no identifier matched, ends here, so the repository is
            // never called with an empty list.
            if(!usersToImport.Any())
            {
                return;
            }

            this.securityRepository.CreateUsers(usersToImport);
        }

        /// <summary>
        /// Uses the blocking lookup rather than the async one. When the directory has no entry for
        /// the identifier, the method returns without writing anything.
        /// </summary>
        public void ImportSoftDeletedUser(string userGuid)
        {
            ValueGuard.ThrowIfNull(userGuid, nameof(userGuid));

            SecurityUser u;
            var ldapUserInMaybe = ldapReader.FindUserByGuid(userGuid);
            if (ldapUserInMaybe.HasValue)
            {
                var ldapUser = ldapUserInMaybe.Value;
                u = userFactory.Create(ldapUser.DisplayName, ldapUser.UserGuid, ldapUser.Upn,
                    ldapUser.Email);
            }
            else
            {
                return;
            }

            this.securityRepository.CreateSoftDeletedUser(u);
        }
    }

}
