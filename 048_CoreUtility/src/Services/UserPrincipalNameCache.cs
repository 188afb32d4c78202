/*
 * Maps a claims principal's identity name to its Active Directory user principal name. It queries
 * the domain only on a cache miss and keeps each result in a thread-safe dictionary for the life
 * of the instance. An empty name or an unknown user raises SecurityException.
 */
using System.Collections.Concurrent;
using System.DirectoryServices.AccountManagement;
using System.Security;
using System.Security.Claims;

namespace Core.Utility.Services
{
    public class UserPrincipalNameCache : IUserPrincipalNameCache
    {
        private readonly ConcurrentDictionary<string, string> userPrincipalCache = new ConcurrentDictionary<string, string>();

        public string GetUserPrincipalNameForClaimsPrincipal(ClaimsPrincipal claimsPrincipal)
        {
            if (string.IsNullOrEmpty(claimsPrincipal.Identity.Name))
            {
                throw new SecurityException("Unable to retrieve UPN for ClaimsPrincipal due to null username");
            }
            string username = claimsPrincipal.Identity.Name;

            string upn;
            // The cache uses the default ordinal comparer, so names differing only in case are
            // cached separately. Concurrent first calls for one name may each query the domain,
            // and AddOrUpdate keeps the last result.
            if (userPrincipalCache.TryGetValue(username, out upn))
            {
                return upn;
            }

            using (var context = new PrincipalContext(ContextType.Domain))
            {
                using (var userPrincipal = UserPrincipal.FindByIdentity(context, username))
                {
                    if (userPrincipal == null)
                    {
                        throw new SecurityException("Unable to retrieve user principal for username " + claimsPrincipal.Identity.Name);
                    }

                    // This can be null for an account without a UPN; a null result is cached and
                    // returned like any other.
                    upn = userPrincipal.UserPrincipalName;
                }
            }

            userPrincipalCache.AddOrUpdate(username, upn, (x, y) => y);

            return upn;
        }
    }
}
