/*
 * Declares a model that exposes the observable list of known servers.
 */
namespace Client.Core.Interface.Models
{
    using System.Collections.ObjectModel;

    public interface IServerConnectionModel
    {
        ObservableCollection<ServerConnectionInformation> ServerInformation { get; }
    }
}
