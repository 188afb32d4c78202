/*
 * Declares a manager that adds a remote connection tab for a source definition on a given wall,
 * plus a parameterless Initialise.
 */
using Client.Domain.Sources.Interfaces;
using Client.WallController;

namespace Client.Shell.ViewModels.RemoteConnection
{
    public interface IRemoteConnectionTabViewModelManager
    {
        void AddRemoteConnectionTab(ISourceDefinition sourceDefinition, IWall wall);
        void Initialise();
    }
}
