/*
 * Marks an entity that carries audit data it can read and replace through AuditData.
 */
namespace SecurityInfrastructure.Entities
{
    public interface IAuditItem
    {
        AuditData AuditData { get; set; }
    }
}
