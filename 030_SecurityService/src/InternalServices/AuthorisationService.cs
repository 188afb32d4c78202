/*
 * Answers whether a user may perform a named activity, given a principal name, machine, wall,
 * permission group, permission and activity. Each answer is cached per query object and each user
 * record per principal name, and both caches are emptied when the repository raises
 * DatabaseChanged. A lookup resolves the user and keeps the roles whose wall and server match the
 * query. It then collects those roles' permission groups with the requested name, and checks
 * explicit group permissions before falling back to the groups' defaults.
 */
namespace Security.Service.InternalServices
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security;
    using Data;
    using SecurityInfrastructure.Entities;

    public class AuthorisationService : IAuthorisationService
    {
        private readonly ISecurityRepository securityRepository;

        /// <summary>
        /// Cache hits depend on how AuthorisationQueryDto defines equality and hashing; false
        /// answers are cached as well as true ones.
        /// </summary>
        private readonly ConcurrentDictionary<AuthorisationQueryDto, bool> authorisationCache =
            new ConcurrentDictionary<AuthorisationQueryDto, bool>();

        private readonly ConcurrentDictionary<string, SecurityUser> userCache = new ConcurrentDictionary<string, SecurityUser>();

        public AuthorisationService(ISecurityRepository securityRepository)
        {
            this.securityRepository = securityRepository;
            // Subscribing here ties cache lifetime to the repository; without it, answers would
            // stay cached after roles or permissions change.
            securityRepository.DatabaseChanged += SecurityRepositoryOnDatabaseChanged;
        }

        public bool UserHasAccessToActivity(AuthorisationQueryDto authorisationQueryDto)
        {
            if (authorisationCache.TryGetValue(authorisationQueryDto, out bool result))
            {
                return result;
            }

            result = UserHasAccessToActivityInternal(authorisationQueryDto);
            // TryAdd ignores a concurrent insert of the same key, so two threads racing on one
            // query both compute but only the first result is stored. A SecurityException from the
            // internal check propagates before this line, so an unknown user is looked up again on
            // the next call.
            authorisationCache.TryAdd(authorisationQueryDto, result);
            return result;
        }

        private void SecurityRepositoryOnDatabaseChanged(object sender, EventArgs eventArgs)
        {
            authorisationCache.Clear();
            userCache.Clear();
        }

        private bool UserHasAccessToActivityInternal(AuthorisationQueryDto authorisationQueryDto)
        {
            if (!userCache.TryGetValue(authorisationQueryDto.UserPrincipalName, out SecurityUser user))
            {
                user = securityRepository.GetUserByUpn(authorisationQueryDto.UserPrincipalName);
                if (user == null)
                {
                    // An unknown principal name is an error rather than a denial, so callers get
                    // an exception instead of false.
                    throw new SecurityException("Unable to retrieve user by UserPrincipalName");
                }
                userCache.TryAdd(authorisationQueryDto.UserPrincipalName, user);
            }
            IList<SecurityRole> roles = user.Roles;
            // Role matching is case-insensitive, and a role with a null wall or server never
            // matches, because Equals against null returns false.
            List<SecurityRole> matchingRoles = GetRolesForThisWall(
                authorisationQueryDto.MachineName,
                authorisationQueryDto.WallName,
                roles)
                .ToList();

            List<SecurityPermissionGroup> groupPermissions = GetGroupPermissions(
                matchingRoles,
                authorisationQueryDto.GroupName);

            StringComparison ignoreCase = StringComparison.OrdinalIgnoreCase;

            // Explicit group permissions win: the first activity found under a permission with the
            // requested name decides, and its PermissionGranted may be false. For example, a View
            // activity denied under permission Cameras in group Ops returns false without
            // consulting defaults, even if a default would grant.
            SecurityActivity groupActivity = groupPermissions
                .SelectMany(@group => @group.GroupPermissions)
                .Where(p => authorisationQueryDto.PermissionName.Equals(p?.Name, ignoreCase))
                .SelectMany(p => p.PermissionActivities)
                .FirstOrDefault(a => authorisationQueryDto.ActivityName.Equals(a?.ActivityName.Name, ignoreCase));
            if (groupActivity != null)
            {
                return groupActivity.PermissionGranted;
            }

            // Reached only when no explicit activity matched; the defaults of the matched groups
            // are searched in order, and the first activity with the requested name decides.
            SecurityActivity defaultActivity = groupPermissions
                .Select(group => group.DefaultPermissions)
                .SelectMany(p => p.PermissionActivities)
                .FirstOrDefault(a => authorisationQueryDto.ActivityName.Equals(a?.ActivityName.Name, ignoreCase));

            // No matching role, group or activity means no access.
            return defaultActivity?.PermissionGranted ?? false;
        }

        private IEnumerable<SecurityRole> GetRolesForThisWall(string machineName, string wallName, IList<SecurityRole> roles)
        {
            return roles.Where(role =>
            {
                StringComparison compareType = StringComparison.OrdinalIgnoreCase;
                return machineName.Equals(role?.Wall?.Server?.Name, compareType) &&
                       wallName.Equals(role?.Wall?.Name, compareType);
            });
        }

        private List<SecurityPermissionGroup> GetGroupPermissions(IEnumerable<SecurityRole> matchingRoles, string groupName)
        {
            return matchingRoles.SelectMany(role => role.PermissionGroups)
                .Where(group => groupName.Equals(group.Name, StringComparison.OrdinalIgnoreCase))
                .ToList();
        }
    }
}
