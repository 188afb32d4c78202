/*
 * Finds a security type entity by name on the given session, as Maybe.
 */
using Core.Utility;
using NHibernate;
using Security.Data.Entities;

namespace Security.Data.Repositories
{
    public interface IQuerySecurityEntityTypeByName
    {
        Maybe<SecurityTypeEntity> Get (string entityTypeName, ISession session);
    }
}
