/*
 * Gathers the user, entity-type, permission-group and role queries that the single-purpose
 * interfaces in Repositories declare separately, with matching signatures but no inheritance. Each
 * call runs on the NHibernate session the caller passes in.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Utility;
using NHibernate;
using Security.Data.Entities;

namespace Security.Data.Repositories
{
    public interface IDbQueryFacade
    {
        IList<SecurityUserEntity> GetUsersIncludingRoles (ISession sessionArg);
        SecurityUserEntity GetUserByUpn (string userPrincipalName, ISession session);
        IList<SecurityUserEntity> GetUsersById (ISession sessionArg, ICollection userIds);
        Maybe<SecurityTypeEntity> GetEntityTypeByName (string entityTypeName, ISession session);
        IList<SecurityPermissionGroupEntity> GetSecurityPermissionGroupsByRoleId (ISession sessionArg, int roleId);
        Maybe<SecurityRoleEntity> GetRoleById (ISession sessionArg, int roleId);
    }
}
