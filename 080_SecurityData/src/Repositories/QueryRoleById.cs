/*
 * Loads one role by primary key and wraps it in a Maybe, which is empty when no role has that id.
 */
using Core.Utility;
using NHibernate;
using NHibernate.Linq;
using Security.Data.Entities;

namespace Security.Data.Repositories {
    public class QueryRoleById : IQueryRoleById {
        /// <summary><see cref="IQueryRoleById.GetRoleEntityById(ISession, int)"/></summary>
        public Maybe<SecurityRoleEntity> GetRoleEntityById(ISession session, int roleId) {
            ValueGuard.ThrowIfNull(session, nameof(session));
            // Get checks the session cache first and returns null when no row has this id.
            var value = session.Get<SecurityRoleEntity>(roleId);

            if (value == null) {
                return new Maybe<SecurityRoleEntity>();
            }

            return new Maybe<SecurityRoleEntity> (value);
        }
    }
}
