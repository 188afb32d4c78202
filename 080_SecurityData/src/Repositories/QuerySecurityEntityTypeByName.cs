using Core.Utility;
using NHibernate;
using NHibernate.Linq;
using Security.Data.Entities;
using System.Linq;

namespace Security.Data.Repositories {
    public class QuerySecurityEntityTypeByName : IQuerySecurityEntityTypeByName {
        /// <summary><see cref="IQuerySecurityEntityTypeByName.Get(string, ISession)"/></summary>
        public Maybe<SecurityTypeEntity> Get(string entityTypeName, ISession session) {
            // Looks up one entity type whose Name exactly equals the given string and returns it
            // in a Maybe.
            ValueGuard.ThrowIfNullEmptyOrWhitespace(entityTypeName, nameof(entityTypeName));
            ValueGuard.ThrowIfNull(session, nameof(session));

            // SingleOrDefault returns null when nothing matches, which gives an empty Maybe, and
            // throws when more than one entity type has the same name.
            var value = session.Query<SecurityTypeEntity>().SingleOrDefault(entity => entity.Name == entityTypeName);

            if (value == null) {
                return new Maybe<SecurityTypeEntity>();
            }

            return new Maybe<SecurityTypeEntity>(value);
        }
    }
}
