using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of Security Role Group.
    /// </summary>
    public class SecurityRoleGroupFactory
    {
        /// <summary>
        /// Creates a new instance of SecurityRoleGroup.
        /// </summary>
        /// <param name="name">Name of the security role.</param>
        /// <returns>A new instance of SecurityRoleGroup.</returns>
        public SecurityRoleGroup Create(string name)
        {
            return new SecurityRoleGroup(name);
        }
    }
}
