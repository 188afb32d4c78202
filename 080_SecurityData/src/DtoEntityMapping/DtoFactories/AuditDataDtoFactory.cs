namespace Security.Data.DtoEntityMapping.DtoFactories
{
    using System;
    using Security.Data.Entities;
    using SecurityInfrastructure.Entities;
    using ValueGuard = Core.Utility.ValueGuard;

    public class AuditDataDtoFactory
    {
        /// <summary>
        /// Create (security) DTO from the audit data entity
        /// </summary>
        /// <param name="auditDataEntity">The source entity containing audit data, must not be null.</param>
        /// <returns>Audit data dto. The last editor is only set when both the editor
        /// and the edit date are recorded (legacy data may lack them).</returns>
        public AuditData CreateAuditDataFrom(AuditDataEntity auditDataEntity)
        {
            ValueGuard.ThrowIfNull(auditDataEntity, nameof(auditDataEntity));

            var createdBy = this.CreateSecurityAuditUserFrom(auditDataEntity.CreatedBy);

            // as is UTC, reconstruct
            DateTimeOffset createdOn = DateTimeOffset.Parse(auditDataEntity.UtcCreatedOn);
            var auditData = new AuditData(createdBy, createdOn);

            // if any of the critical variables are null, then there is no last editor, so return
            if (auditDataEntity.LastEditedBy == null || String.IsNullOrWhiteSpace(auditDataEntity.UtcLastEditedOn))
            {
                return auditData;
            }

            SecurityAuditUser lastEditor = this.CreateSecurityAuditUserFrom(auditDataEntity.LastEditedBy);
            auditData.SetLastEditor(lastEditor);
            auditData.SetLastEditedDate(DateTimeOffset.Parse(auditDataEntity.UtcLastEditedOn));

            return auditData;
        }

        private SecurityAuditUser CreateSecurityAuditUserFrom(SecurityUserEntity securityUserEntity)
        {
            ValueGuard.ThrowIfNull(securityUserEntity, nameof(securityUserEntity));
            return new SecurityAuditUser(securityUserEntity.Name);
        }
    }
}
