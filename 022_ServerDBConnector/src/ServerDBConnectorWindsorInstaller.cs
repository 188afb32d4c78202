using Core.Utility;

namespace Server.DBConnector
{
    /// <summary>
    /// Windsor installer
    /// </summary>
    public class ServerDBConnectorWindsorInstaller : BaseWindsorInstaller<ServerDBConnectorWindsorInstaller> { }
}
