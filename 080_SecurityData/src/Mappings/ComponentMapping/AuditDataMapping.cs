/*
 * Stores the audit fields as a component, so their columns sit in the table of each entity that
 * embeds it.
 */
namespace Security.Data.Mappings.ComponentMapping
{
    #region Using Directives

    using Security.Data.Entities;

    using FluentNHibernate.Mapping;

    #endregion Using Directives

    /// <summary>
    /// audit data mapping
    /// </summary>
    public class AuditDataMapping : ComponentMap<AuditDataEntity>
    {
        public AuditDataMapping()
        {
            // The two users become foreign-key references, and the timestamps map as plain string
            // columns.
            References(audit => audit.CreatedBy);
            Map(audit => audit.UtcCreatedOn);
            References(audit => audit.LastEditedBy);
            Map(audit => audit.UtcLastEditedOn);
        }
    }
}
