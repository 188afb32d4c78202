/*
 * Passes user lookups and imports to the injected security admin service. GetAllLdapUsers returns
 * the service's LDAP user list. Both import methods reduce each list item to its Guid string and
 * send the collected list in one call. ImportUsersAsync awaits the service, while ImportUsers
 * blocks until the call finishes.
 */
using Security.Client.SecurityAdminService;
using Security.Client.ViewModels.Users;
using Core.Utility;
using SecurityInfrastructure.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Security.Client.Models
{
    /// <summary>
    /// Implementation of the <see cref="IUserImporter"/>
    /// </summary>
    public class UserImporter : IUserImporter
    {
        private readonly ISecurityAdminService securityAdminService;

        /// <summary>
        /// The default constructor for <see cref="UserImporter"/>.
        /// </summary>
        /// <param name="securityAdminService"><see cref="securityAdminService"/></param>
        public UserImporter(ISecurityAdminService securityAdminService)
        {
            ValueGuard.ThrowIfNull(securityAdminService, nameof(securityAdminService));

            this.securityAdminService = securityAdminService;
        }

        /// <summary>
        /// <inheritdoc cref="IUserImporter.GetAllLdapUsers"/>
        /// </summary>
        public async Task<IEnumerable<LdapUser>> GetAllLdapUsers()
        {
            return await securityAdminService.GetAllLdapUsersAsync();
        }

        /// <summary>
        /// <inheritdoc cref="IUserImporter.ImportUsersAsync"/>
        /// </summary>
        public async Task ImportUsersAsync(IEnumerable<SortedListItemViewModel> users)
        {
            ValueGuard.ThrowIfNull(users, nameof(users));

            // An empty input sends nothing to the service.
            if (users.Any() == false)
            {
                return;
            }

            // Select is deferred; ToList on the next line materializes the Guids so the service
            // receives a concrete list.
            IEnumerable<string> usersToBeSent = users.Select(user => user.Guid);

            await securityAdminService.ImportUsersAsync(usersToBeSent.ToList());
        }

        /// <summary>
        /// <inheritdoc cref="IUserImporter.ImportUsers"/>
        /// </summary>
        public bool ImportUsers(IEnumerable<SortedListItemViewModel> users)
        {
            ValueGuard.ThrowIfNull(users, nameof(users));

            if (users.Any() == false)
            {
                // Empty input counts as success without contacting the service.
                return true;
            }

            IEnumerable<string> usersToBeSent = users.Select(user => user.Guid);

            // GetResult rethrows a failure from the service, so the method returns true only after
            // the import call has completed and never returns false.
            securityAdminService.ImportUsersAsync(usersToBeSent.ToList()).GetAwaiter().GetResult();

            return true;
        }
    }
}
