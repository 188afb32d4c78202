/*
 * Owns one observable list of server entries, created in the constructor and never replaced
 * because the property is get-only.
 */
namespace Client.Core.Interface.Models
{
    using System.Collections.ObjectModel;

    public class ServerConnectionModel : IServerConnectionModel
    {
        public ServerConnectionModel()
        {
            this.ServerInformation = new ObservableCollection<ServerConnectionInformation>();
        }

        public ObservableCollection<ServerConnectionInformation> ServerInformation { get; }
    }
}
