/*
 * A named protocol that builds an IDisplay from connection info, either directly or as a Task,
 * expands one base connection info into a list for a display count, and reports protocol info and
 * connectivity info for a connection info type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DisplayInfo.Protocols {
    public interface IDisplayProtocol {
        string Name { get; }

        IDisplay ConnectToDisplay(DisplayConnectionInfo connectionInfo);
        Task<IDisplay> ConnectToDisplayAsync(DisplayConnectionInfo connectionInfo);

        IList<DisplayConnectionInfo> AutoGenerateConnectionInfo(DisplayConnectionInfo baseConnectionInfo, int displayCount);

        DisplayProtocolInfo GetProtocolInfo();
        DisplayConnectivityInfo GetConnectivityInfo(ConnectionInfoType connectionInfoType);
    }
}
