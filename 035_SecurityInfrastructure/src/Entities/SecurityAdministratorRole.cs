namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Represents the administrator role for each wall. Every wall will require this role by default.
    /// Although not the same role, it will allow the administrators to be able to solely administer the system.
    /// </summary>
    public sealed class SecurityAdministratorRole : SecurityRole
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityAdministratorRole"/> class.
        /// </summary>
        /// <param name="name">Role name</param>
        /// <param name="description">Role description.</param>
        /// <param name="wall">Parent wall.</param>
        public SecurityAdministratorRole(string name, string description, SecurityWall wall)
            : base(name, description, wall)
        {
        }

        /// <summary>
        /// Indicate this is the administrator role.
        /// </summary>
        /// <returns>Always returns true.</returns>
        protected override bool IsAdministratorRole()
        {
            return true;
        }
    }
}
