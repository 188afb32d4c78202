/*
 * Holds the open tab documents and the active tab, and raises property changes for binding.
 */
namespace Client.Shell.Services
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Client.Controls;
    using Client.Shell.ViewModels;
    using Client.Shell.ViewModels.RemoteConnection;

    public interface ITabController : INotifyPropertyChanged
    {
        /// <summary>
        /// Read-only to callers, so tabs are added and removed through AddTabDocument and
        /// RemoveTabDocument. WallTabs and RemoteConnectionViewModelTabs expose the wall and remote
        /// connection tabs among them.
        /// </summary>
        ReadOnlyObservableCollection<ITabDocument> TabDocuments { get; }

        IEnumerable<IWallConnectionViewModel> WallTabs { get; }

        IEnumerable<IRemoteConnectionTabViewModel> RemoteConnectionViewModelTabs { get; }

        ITabDocument ActiveTabDocument { get; set; }

        void AddTabDocument(ITabDocument tabDocument);

        void RemoveTabDocument(ITabDocument tabDocument);
    }
}
