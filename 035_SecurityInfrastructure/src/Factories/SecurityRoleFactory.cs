using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of SecurityWall.
    /// </summary>
    public class SecurityRoleFactory : ISecurityRoleFactory
    {
        /// <summary>
        /// Creates a new instance of SecurityRole.
        /// </summary>
        /// <param name="name">Name of the security role.</param>
        /// <param name="description">Description of the security role.</param>
        /// <param name="wall">Wall that the server belongs to.</param>
        /// <returns>A new instance of Security Role.</returns>
        public SecurityRole Create(string name, string description, SecurityWall wall)
        {
            var role = new SecurityRole(name, description, wall);

            return role;
        }
    }
}
