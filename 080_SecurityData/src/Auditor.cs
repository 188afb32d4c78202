/*
 * Stamps an audited entity with the current Windows user and the current UTC time. The user's
 * principal name is looked up as a user record, then the entity's audit data is either created or
 * has its last-edited fields updated.
 */
using Core.Utility;
using NHibernate;
using SecurityInfrastructure;
using System;
using Security.Data.Repositories;
using Security.Data.Entities;

namespace Security.Data
{
    public class Auditor : IAuditor
    {
        private readonly IWindowsIdentityUserPrincipalProxy userPrincipalProxy;
        private readonly IUserRepository userRepository;

        public Auditor(IWindowsIdentityUserPrincipalProxy userPrincipalProxy, IUserRepository userRepository)
        {
            ValueGuard.ThrowIfNull(userPrincipalProxy, "userPrincipalProxy");
            ValueGuard.ThrowIfNull(userRepository, "userRepository");

            this.userPrincipalProxy = userPrincipalProxy;
            this.userRepository = userRepository;
        }

        public void SetAuditData(ISession sessionArg, IAuditedEntity auditedEntity)
        {
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");
            ValueGuard.ThrowIfNull(auditedEntity, "auditedEntity");

            var upn = userPrincipalProxy.GetCurrentUserPrincipal().UserPrincipalName;
            // The lookup runs in the caller's session, so the user record comes from the same
            // session as the entity being saved.
            var user = userRepository.GetUserByUpn(upn, sessionArg);
            var currentDateTimeInUtc = DateTimeOffset.UtcNow;
            var auditData = auditedEntity.AuditData;
            // With no audit data yet, a new AuditDataEntity is built from the user and time and
            // the method returns; the last-edited fields below are not touched.
            if (auditData == null)
            {
                auditedEntity.AuditData = new AuditDataEntity(user, currentDateTimeInUtc);
                return;
            }

            auditData.LastEditedBy = user;
            // The time is stored as the string form of the DateTimeOffset.
            auditData.UtcLastEditedOn = currentDateTimeInUtc.ToString();
        }
    }
}
