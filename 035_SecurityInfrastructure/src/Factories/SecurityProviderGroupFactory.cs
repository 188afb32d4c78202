using Core.Utility;
using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of SecurityProviderGroup.
    /// </summary>
    public class SecurityProviderGroupFactory : ISecurityProviderGroupFactory
    {
        /// <summary>
        /// Creates a new instance of SecurityProviderGroup.
        /// </summary>
        /// <param name="name">Name of the SecurityProviderGroup.</param>
        /// <param name="wall">Security wall that the provider group belongs to</param>
        /// <returns>A new instance of Security Role.</returns>
        public SecurityProviderGroup Create(SecurityWall wall, string name)
        {
            ValueGuard.ThrowIfNull(wall, nameof(wall));
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            return new SecurityProviderGroup(wall, name);
        }
    }
}
