using System.DirectoryServices.ActiveDirectory;

namespace SecurityInfrastructure
{
    /// <summary>
    /// Concrete implementation of IDomainProxy.
    /// </summary>
    public class DomainProxy : IDomainProxy
    {
        /// <summary>
        /// Returns the name of the domain for this machine, which may be different from the environment
        /// value, so tries to get the value from Active Directory, falling back to the environment
        /// value if not.
        /// </summary>
        /// <returns>The current domain name</returns>
        public string GetDomainName()
        {
            try
            {
                // Gets the current domain
                using (Domain currentDomain = GetCurrentDomain())
                {
                    // Match on the short name field, but that may not be appropriate
                    return currentDomain.Name;
                }
            }
            catch (ActiveDirectoryServerDownException)
            {
                // If we cannot connect to the active directory server use the environment settings
                return global::System.Environment.UserDomainName;
            }
            catch (ActiveDirectoryObjectNotFoundException)
            {
                // If there is no domain context for this machine use the environment settings
                return global::System.Environment.UserDomainName;
            }
        }

        /// <summary>
        /// Gets the current domain - this class is not 'new-able'.
        /// </summary>
        /// <returns>Returns the current domain</returns>
        private static Domain GetCurrentDomain()
        {
            return Domain.GetCurrentDomain();
        }
    }
}
