using Server.DBConnector;

namespace Security.Data
{
    /// <summary>
    /// The connector to the security database.
    /// </summary>
    public interface ISecurityDatabaseConnector : IDatabaseConnector
    {
    }
}
