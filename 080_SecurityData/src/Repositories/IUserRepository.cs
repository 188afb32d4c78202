/*
 * Reads user entities on a caller-supplied NHibernate session: all users through
 * GetUsersIncludingRoles, one by principal name, or several by id, where the ids come as a
 * non-generic ICollection.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using Security.Data.Entities;

namespace Security.Data.Repositories
{
    public interface IUserRepository
    {
        IList<SecurityUserEntity> GetUsersIncludingRoles(ISession sessionArg);
        SecurityUserEntity GetUserByUpn(string userPrincipalName, ISession session);
        IList<SecurityUserEntity> GetUsersById(ISession sessionArg, ICollection userIds);
    }
}
