using NHibernate;
using Security.Data.Entities;

namespace Security.Data
{
    /// <summary>
    /// The Auditor interface.
    /// </summary>
    public interface IAuditor
    {
        /// <summary>
        /// Sets the audit data.
        /// </summary>
        /// <param name="sessionArg">The session.</param>
        /// <param name="auditedEntity">The audited entity.</param>
        void SetAuditData(ISession sessionArg, IAuditedEntity auditedEntity);
    }
}
