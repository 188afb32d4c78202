using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of SecurityUser.
    /// </summary>
    public class SecurityUserFactory : ISecurityUserFactory
    {
        /// <summary>
        /// Creates a new instance of SecurityUser.
        /// </summary>
        /// <param name="name">Name of the security user.</param>
        /// <param name="userGuid">User Guid from which the user originated.</param>
        /// <param name="userPrincipleName">User Principle Name of the user.</param>
        /// <param name="email">Email of the security user.</param>
        /// <returns>A new instance of Security User.</returns>
        public SecurityUser Create(string name, string userGuid, string userPrincipleName, string email)
        {
            return new SecurityUser(
                name,
                userGuid,
                userPrincipleName,
                email);
        }
    }
}
