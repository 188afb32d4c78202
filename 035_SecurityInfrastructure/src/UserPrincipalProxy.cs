using Core.Utility.Interfaces;

namespace SecurityInfrastructure
{
    /// <summary>
    /// Provides a proxy/wrapper around the most commonly used (and required for inversion of control) code from the
    /// UserPrincipal object from System.DirectoryServices.AccountManagement.
    /// </summary> 
    public class UserPrincipalProxy : IUserPrincipalProxy
    {
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;

        /// <summary>
        /// Inject the dependancies into this object.
        /// </summary>
        /// <param name="httpContextAccessorWrapper">IHttpContextAccessorWrapper</param>
        public UserPrincipalProxy(IHttpContextAccessorWrapper httpContextAccessorWrapper)
        {
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
        }

        /// <summary>
        /// This function gets the UserPrincipalName of the logged in user
        /// </summary>
        /// <returns>returns the UserPrincipalName of the user</returns>
        public string GetCurrentUserPrincipalName()
        {
            if (string.IsNullOrEmpty(httpContextAccessorWrapper.UserPrincipalName))
            {
                return null;
            }

            return httpContextAccessorWrapper.UserPrincipalName;
        }
    }
}
