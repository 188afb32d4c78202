using Server.DBConnector;

namespace Security.Data
{
    /// <summary>
    /// The session to the security database.
    /// </summary>
    public interface ISecurityDatabaseSession : IDatabaseSessionBase
    {
    }
}
