/*
 * Creates a provider group with a given name for a wall.
 */
using SecurityInfrastructure.Entities;
namespace SecurityInfrastructure.Factories
{
    public interface ISecurityProviderGroupFactory
    {
        SecurityProviderGroup Create(SecurityWall wall, string name);
    }
}
