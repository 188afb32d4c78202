using System.Collections;
using System.Collections.Generic;

using Security.Data.Entities;

using NHibernate;
using NHibernate.Transform;

namespace Security.Data.Repositories
{
    /// <summary>
    /// A repository of database related information/structures.
    /// </summary>
    public class UserRepository : IUserRepository {
        /// <summary>
        /// Provide a list of users.
        /// </summary>
        /// <param name="sessionArg">The NHibernate session</param>
        public IList<SecurityUserEntity> GetUsersIncludingRoles(ISession sessionArg) {
            return 
                sessionArg
                .QueryOver<SecurityUserEntity>()
                .Fetch(x => x.Roles).Eager
                .TransformUsing(Transformers.DistinctRootEntity)
                .List();
        }

        /// <summary>
        /// Provides a single User.
        /// </summary>
        /// <param name="userPrincipalName">The user principal name.</param>
        /// <param name="session">The NHibernate session.</param>
        /// <returns>A user.</returns>
        public SecurityUserEntity GetUserByUpn(string userPrincipalName, ISession session) {
            return
                session
                .QueryOver<SecurityUserEntity>()
                .Where(user => user.Upn == userPrincipalName)
                .SingleOrDefault();
        }

        /// <summary>
        /// Provides a list of users, if it exists. If not it returns an empty enumerable.
        /// </summary>
        /// <param name="sessionArg">The NHibernate session.</param>
        /// <param name="userIds">The user ids.</param>
        public IList<SecurityUserEntity> GetUsersById(ISession sessionArg, ICollection userIds) {
            return 
                sessionArg
                .QueryOver<SecurityUserEntity>()
                .WhereRestrictionOn(user => user.Id)
                .IsIn(userIds)
                .List();
        }
    }
}
