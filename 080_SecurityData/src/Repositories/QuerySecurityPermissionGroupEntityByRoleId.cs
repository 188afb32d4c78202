/*
 * Returns every permission group whose role has the given id, as a single QueryOver query against
 * the open session.
 */
using System.Collections.Generic;
using Core.Utility;
using NHibernate;
using NHibernate.Linq;
using Security.Data.Entities;

namespace Security.Data.Repositories {
    /// <summary>
    /// Security permission groups for a given role id.
    /// </summary>
    public class QuerySecurityPermissionGroupEntityByRoleId : IQuerySecurityPermissionGroupEntityByRoleId {
        /// <summary><see cref="IQuerySecurityPermissionGroupEntityByRoleId.GetSecurityPermissionGroupsByRoleId(ISession, int)"/></summary>
        public IList<SecurityPermissionGroupEntity> GetSecurityPermissionGroupsByRoleId(ISession sessionArg, int roleId) {
            ValueGuard.ThrowIfNull(sessionArg, nameof(sessionArg));
            // Filters on the foreign key to the role. An unknown role id gives an empty list, not
            // null.
            return sessionArg.QueryOver<SecurityPermissionGroupEntity>().Where(x => x.Role.Id == roleId).List();
        }
    }
}
