/*
 * Defines the session source contract; DatabaseSessionBase's Initialise connects, opens, then
 * fills SessionSource.
 */
using FluentNHibernate;

namespace Server.DBConnector
{
   public interface IDatabaseSessionBase
    {
        ISessionSource SessionSource { get; }

        void Initialise();
    }
}
