/*
 * Holds the shell's open tab documents and the active one, and exposes a read-only view of the
 * collection for binding. Adding a tab happens on the UI thread and makes the tab active.
 * Switching the active tab, or closing one through the command, first broadcasts messages that
 * close four flyouts. Each added document gets a delegate that lets it remove its own tab.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Infrastructure.Internals;
using Client.Controls;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.Shell.ViewModels;
using Client.Shell.ViewModels.RemoteConnection;
using Client.WallController.Messages;
using GalaSoft.MvvmLight.Messaging;

namespace Client.Shell.Services
{
    public class TabController : ViewModelBase, ITabController
    {
        private readonly IWpfUiThreadService wpfUiThreadService;
        /// <summary>
        /// Only this class changes the list; TabDocuments wraps it read-only, so bindings see every
        /// change.
        /// </summary>
        private readonly ObservableCollection<ITabDocument> tabDocuments;
        private ITabDocument activeTabDocument;
        
        public TabController(IWpfUiThreadService wpfUiThreadService)
        {
            this.wpfUiThreadService = wpfUiThreadService;
            tabDocuments = new ObservableCollection<ITabDocument>();
            TabDocuments = new ReadOnlyObservableCollection<ITabDocument>(tabDocuments);
            CloseTabDocumentCommand = new RelayCommand<ITabDocument>(OnCloseTabDocumentCommand);
        }

        public RelayCommand<ITabDocument> CloseTabDocumentCommand { get; }
        public ReadOnlyObservableCollection<ITabDocument> TabDocuments { get; }

        /// <summary>
        /// Computed again on each call from the current tabs, so callers always see the latest
        /// additions and removals.
        /// </summary>
        public IEnumerable<IWallConnectionViewModel> WallTabs => TabDocuments.OfType<IWallConnectionViewModel>();
        public IEnumerable<IRemoteConnectionTabViewModel> RemoteConnectionViewModelTabs => TabDocuments.OfType<IRemoteConnectionTabViewModel>();

        public ITabDocument ActiveTabDocument
        {
            get => activeTabDocument;
            set
            {
                // Setting the current tab again does nothing, so no flyouts close and no change
                // notification is raised.
                if (Equals(value, activeTabDocument))
                {
                    return;
                }

                // when changing tabs close the flyouts
                // this ensures the behaviour of the client as the server
                CloseFlyouts();

                activeTabDocument = value;

                OnPropertyChanged();
            }
        }

        public void AddTabDocument(ITabDocument tabDocument)
        {
            // The delegate captures this document, so CloseOwnTab removes exactly this tab without
            // closing flyouts or calling OnTabClosedByUser.
            tabDocument.CloseOwnTab = () => RemoveTabDocument(tabDocument); ;
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                tabDocuments.Add(tabDocument);
            });

            // Set after the add, so the new tab is already in the collection when it becomes
            // active; this also closes the flyouts.
            ActiveTabDocument = tabDocument;
        }

        public void RemoveTabDocument(ITabDocument tabDocument)
        {
            // Removing a tab does not change ActiveTabDocument, and removing a document that is
            // not in the list does nothing.
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                tabDocuments.Remove(tabDocument);
            });
        }

        private void OnCloseTabDocumentCommand(ITabDocument tabDocument)
        {
            // when tabs are being destroyed, close the flyouts
            // this ensures the behaviour of the client as the server
            CloseFlyouts();
        
            // The document is told it is closing before it leaves the collection.
            tabDocument.OnTabClosedByUser();
            tabDocuments.Remove(tabDocument);
        }

        /// <summary>
        /// Sends one close message per flyout type, each with DisplayWarning set. Whatever handles
        /// these messages decides what happens, and nothing is sent back.
        /// </summary>
        private void CloseFlyouts()
        {
            // close the on-screen display flyout
            Messenger.Default.Send(new CloseOsdFlyoutMessage(true) { DisplayWarning = true });       

            // close the carousel flyout
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(true) { DisplayWarning = true });

            // close the coloured image border flyout
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true) { DisplayWarning = true });

            // close the banner fly out
            Messenger.Default.Send(new CloseBannerFlyoutMessage { DisplayWarning = true });           
        }
    }
}
