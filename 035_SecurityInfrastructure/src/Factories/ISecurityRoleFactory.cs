/*
 * Creates a role with a name and a description inside a wall.
 */
using SecurityInfrastructure.Entities;
namespace SecurityInfrastructure.Factories
{
    public interface ISecurityRoleFactory
    {
        SecurityRole Create(string name, string description, SecurityWall wall);
    }
}
