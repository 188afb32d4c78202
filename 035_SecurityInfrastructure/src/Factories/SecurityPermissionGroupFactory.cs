using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of SecurityWall.
    /// </summary>
    public class SecurityPermissionGroupFactory
    {
        /// <summary>
        /// Creates a new instance of SecurityPermissionGroup.
        /// </summary>
        /// <param name="name">Name of the security role.</param>
        /// <returns>A new instance of PermissionGroup.</returns>
        public SecurityPermissionGroup Create(string name)
        {
            return new SecurityPermissionGroup(new SecurityPermissionGroupName(name));
        }
    }
}
