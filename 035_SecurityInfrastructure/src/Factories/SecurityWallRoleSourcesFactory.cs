using Core.Utility;
using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of SecurityWallRoleSources.
    /// </summary>
    public class SecurityWallRoleSourcesFactory
    {
        /// <summary>
        /// Creates a new instance of <see cref="SecurityWallRoleSources"/>.
        /// </summary>
        /// <param name="wall">The <see cref="SecurityWall"/> from which the data models receive DataSources.</param>
        /// <param name="role">The <see cref="SecurityRole"/> that will receive the DataSources.</param>
        /// <returns>A new instance of Security WallRoleSources.</returns>
        public SecurityWallRoleSources Create(SecurityWall wall, SecurityRole role)
        {
            ValueGuard.ThrowIfNull(wall, nameof(wall));

            return new SecurityWallRoleSources(role, wall);
        }
    }
}
