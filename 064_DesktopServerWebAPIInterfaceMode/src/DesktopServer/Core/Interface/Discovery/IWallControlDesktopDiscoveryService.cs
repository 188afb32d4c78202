/*
 * Declares a WCF service contract with one Connect operation that takes and returns nothing.
 * SessionMode.Allowed lets a binding use sessions but does not require them.
 */
using System.ServiceModel;

namespace DesktopServer.Core.Interface.Discovery
{
    [ServiceContract(SessionMode = SessionMode.Allowed)]
    public interface IWallControlDesktopDiscoveryService
    {
        [OperationContract]
        void Connect();
    }
}
