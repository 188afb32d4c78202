/*
 * Marks an entity that carries a read-write AuditDataEntity as AuditData.
 */
namespace Security.Data.Entities
{
    public interface IAuditedEntity
    {
        AuditDataEntity AuditData { get; set; }
    }
}
