/*
 * Creates permissions, either from a DTO entity or from a name and an entity type string.
 */
using SecurityInfrastructure.Entities;
namespace SecurityInfrastructure.Factories
{
    public interface ISecurityPermissionFactory
    {
        SecurityPermission Create(string name,SecurityEntityDto entity);
        SecurityPermission CreatePermissionEntityType(string name, string type);
    }
}
