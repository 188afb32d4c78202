/*
 * Resolves Active Directory user principals for WCF callers, either the current caller by the SID
 * of their Windows identity or any user by UPN. Principals for the current caller are cached by
 * session id. When that session's channel closes or faults, the entry is removed and disposed.
 * Calls without a session id are looked up anew each time and never cached.
 */
using System.Collections.Concurrent;
using System.DirectoryServices.AccountManagement;
using System.ServiceModel;

namespace SecurityInfrastructure
{
    /// <summary>
    /// Provides a proxy/wrapper around the most commonly used (and required for inversion of control) code from the
    /// UserPrincipal object from System.DirectoryServices.AccountManagement.
    /// </summary>
    public class WindowsIdentityUserPrincipalProxy : IWindowsIdentityUserPrincipalProxy
    {
        /// <summary>
        /// Keyed by WCF session id; a cached principal and its context are disposed only when
        /// removed through RemoveCachedUserPrincipal.
        /// </summary>
        private readonly ConcurrentDictionary<string, UserPrincipal> userPrincipalCache = new ConcurrentDictionary<string, UserPrincipal>();

        /// <summary>
        /// This function gets the logged in user principal.
        /// </summary>
        /// <returns>returns the logged in user.</returns>
        public UserPrincipal GetCurrentUserPrincipal()
        {
            string securityRequestId = OperationContext.Current?.SessionId;

            if (!string.IsNullOrEmpty(securityRequestId))
            {
                // A missing key leaves cachedUserPrincipal null, so control falls through to a
                // fresh directory lookup.
                userPrincipalCache.TryGetValue(securityRequestId, out var cachedUserPrincipal);

                if (cachedUserPrincipal != null)
                {
                    return cachedUserPrincipal;
                }
            }

            var windowsIdentityUserSid = GetWindowsIdentityUserSid();
            var userPrincipal = UserPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain), IdentityType.Sid, windowsIdentityUserSid);

            if (!string.IsNullOrEmpty(securityRequestId))
            {
                // TryAdd succeeds only for the first principal stored for a session, so the Closed
                // and Faulted handlers are attached once per session rather than once per call.
                if (userPrincipalCache.TryAdd(securityRequestId, userPrincipal))
                {
                    var channel = OperationContext.Current.Channel;
                    channel.Closed += (sender, args) => RemoveCachedUserPrincipal(securityRequestId);
                    channel.Faulted += (sender, args) => RemoveCachedUserPrincipal(securityRequestId);
                }
            }

            return userPrincipal;
        }

        /// <summary>
        /// This function gets the User based on their upn.
        /// </summary>
        /// <returns>returns the user.</returns>
        public UserPrincipal GetUserPrincipalForUserPrincipalName(string userPrincipalName)
        {
            PrincipalContext principalContext = new PrincipalContext(ContextType.Domain);
            var user = UserPrincipal.FindByIdentity(principalContext, IdentityType.UserPrincipalName, userPrincipalName);
            return user;
        }

        private void RemoveCachedUserPrincipal(string securityRequestId)
        {
            // Closed and Faulted may both fire, but TryRemove succeeds only once, so the principal
            // and its context are disposed once.
            if (userPrincipalCache.TryRemove(securityRequestId, out var removedUserPrincipal) && removedUserPrincipal != null)
            {
                // The context is read before the principal is disposed, then disposed after it.
                var principalContext = removedUserPrincipal.Context;
                removedUserPrincipal.Dispose();
                principalContext?.Dispose();
            }
        }

        private string GetWindowsIdentityUserSid()
        {
            var windowsIdentity = ServiceSecurityContext.Current?.WindowsIdentity;

            // Without a Windows security context, such as an anonymous caller, there is no SID to
            // search by, so the call fails here.
            if (windowsIdentity == null || windowsIdentity.User == null)
            {
                throw new global::System.InvalidOperationException("The caller cannot be mapped to a WindowsIdentity");
            }

            return windowsIdentity.User.Value;
        }
    }
}
