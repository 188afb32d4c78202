/*
 * Exposes only the permission-group-by-role query, with the same signature as
 * IQuerySecurityPermissionGroupEntityByRoleId.
 */
using System.Collections.Generic;
using NHibernate;
using Security.Data.Entities;

namespace Security.Data.Repositories
{
    public interface IDbRoleQueryFacade
    {
        IList<SecurityPermissionGroupEntity> GetSecurityPermissionGroupsByRoleId(ISession sessionArg, int roleId);
    }
}
