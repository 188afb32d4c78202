/*
 * Finds a role by id on the caller's session, returned as Maybe.
 */
using Core.Utility;
using NHibernate;
using Security.Data.Entities;

namespace Security.Data.Repositories
{
    public interface IQueryRoleById
    {
        Maybe<SecurityRoleEntity> GetRoleEntityById (ISession session, int roleId);
    }
}
