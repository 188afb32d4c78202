/*
 * Runs a wall management tab that works against one desktop server at a time, chosen from a sorted
 * view of the connection service's server list. Each server gets its own editor context: the
 * factory creates it on first selection, and the dictionary caches it so later switches reuse it.
 * The active context supplies the connection state and the main editor, walls list and server
 * details view models, so changing it re-announces all of them. Choosing a server updates the
 * selection at once and runs the switch on a background task. If the versions do not match or the
 * connection fails, the previous selection comes back with an error notification. Closing the tab
 * cleans up every cached context and detaches from the server list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Data;
using Client.Controls;
using Client.Core.Interface.Models;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Mvvm;
using Client.ServiceReference.Enums;
using Client.WallManagement.Models;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;

namespace Client.WallManagement.ViewModels
{
    public sealed class WallManagementViewModel : ViewModelBase, IWallManagementViewModel, ITabDocument
    {
        private readonly Func<IEditorContext> editorContextFunc;
        private readonly ILocalNotificationService localNotificationService;
        private readonly IServerConnectionManagementService serverConnectionManagementService;

        /// <summary>
        /// This dictionary is keyed by server information, so the equality of
        /// IServerConnectionInformation decides whether a switch reuses a context. Switches run on
        /// thread-pool tasks, so every access is wrapped in a lock on
        /// synchroniseActiveEditorContext.
        /// </summary>
        private readonly Dictionary<IServerConnectionInformation, IEditorContext> activeEditorContexts;
        private readonly string endOfTabTitle;
        private readonly object synchroniseActiveEditorContext = new object();
        private readonly IUserSettings userSettings;
        private readonly IDiagnosticSuiteViewModel diagnosticSuiteViewModel;

        private IServerConnectionInformation selectedDesktopServer;
        private IEditorContext activeEditorContext;
        /// <summary>
        /// Set when the view pushes null into SelectedDesktopServer.
        /// OnServerConnectionManagementServiceServersChanged uses it to reselect that server once
        /// an equal item is added back to the server list. It is cleared by any real selection or
        /// by a successful restore.
        /// </summary>
        private IServerConnectionInformation deselectedDesktopServer;
        private bool wallListVisible;

        public WallManagementViewModel(
            Func<IEditorContext> editorContextFunc,
            ILocalNotificationService localNotificationService,
            IServerConnectionManagementService serverConnectionManagementService,
            ITranslate translate,
            IUserSettings userSettings,
            IDiagnosticSuiteViewModel diagnosticSuiteViewModel)
        {
            this.userSettings = userSettings;
            this.diagnosticSuiteViewModel = diagnosticSuiteViewModel;
            this.editorContextFunc = editorContextFunc;
            this.localNotificationService = localNotificationService;
            this.serverConnectionManagementService = serverConnectionManagementService;

            activeEditorContexts = new Dictionary<IServerConnectionInformation, IEditorContext>();

            // The translated tab suffix is looked up once here, with "Wall Management" as the
            // default text. Title appends it to the selected server's name.
            endOfTabTitle = translate.Element("WallManagement", "0024", "Wall Management");

            // GetDefaultView returns the one default view WPF keeps for this collection. The
            // ascending ServerName sort therefore also applies to any other binding to the same
            // collection.
            ServersCollectionView = CollectionViewSource.GetDefaultView(serverConnectionManagementService.Servers);
            ServersCollectionView.SortDescriptions.Add(
                new SortDescription(nameof(IServerConnectionInformation.ServerName), ListSortDirection.Ascending));
            ((INotifyCollectionChanged)serverConnectionManagementService.Servers).CollectionChanged += OnServerConnectionManagementServiceServersChanged;

            WallListVisible = true;
        }

        public event EventHandler WallManagementClosed;

        /// <summary>
        /// Reads SelectedDesktopServer.ServerName, so it needs a selected server, which Initialise
        /// sets on success.
        /// </summary>
        public string Title => SelectedDesktopServer.ServerName + " - " + endOfTabTitle;

        public bool CanBeClosed => true;

        public Action CloseOwnTab { private get; set; }

        public bool IsConnectionTab => false;

        public IEditorContext ActiveEditorContext
        {
            get => activeEditorContext;
            // The old context is detached first: it is marked inactive and unsubscribed. Only then
            // is the new one attached, so at most one cached context is flagged active and
            // forwards ConnectionState. The value is dereferenced, so it must not be null.
            set
            {
                if (activeEditorContext != null)
                {
                    activeEditorContext.IsActive = false;
                    activeEditorContext.PropertyChanged -= ActiveEditorContextOnPropertyChanged;
                }

                activeEditorContext = value;

                activeEditorContext.IsActive = true;
                activeEditorContext.PropertyChanged += ActiveEditorContextOnPropertyChanged;

                // ConnectionState and the three view-model properties all read through
                // ActiveEditorContext. Each is re-announced so bindings pick up the new context's
                // objects.
                OnPropertyChanged(nameof(ActiveEditorContext));
                OnPropertyChanged(nameof(ConnectionState));
                OnPropertyChanged(nameof(MainEditorViewModel));
                OnPropertyChanged(nameof(WallsListViewModel));
                OnPropertyChanged(nameof(ServerDetailsViewModel));
            }
        }

        /// <summary>
        /// Change notifications for this property come from ActiveEditorContextOnPropertyChanged,
        /// not from this getter.
        /// </summary>
        public CallbackClientConnectionState ConnectionState => ActiveEditorContext.ConnectionState;

        public IDiagnosticSuiteViewModel DiagnosticSuiteViewModel => diagnosticSuiteViewModel;

        public IMainEditorViewModel MainEditorViewModel => ActiveEditorContext.MainEditorViewModel;

        public IWallsListViewModel WallsListViewModel => ActiveEditorContext.WallsListViewModel;

        public IServerDetailsViewModel ServerDetailsViewModel => ActiveEditorContext.ServerDetailsViewModel;

        public ICollectionView ServersCollectionView { get; }

        public bool WallListVisible
        {
            get => wallListVisible;
            set
            {
                if (wallListVisible == value)
                {
                    return;
                }

                wallListVisible = value;
                OnPropertyChanged(nameof(WallListVisible));
            }
        }

        public IServerConnectionInformation SelectedDesktopServer
        {
            get => selectedDesktopServer;
            // A null never clears the selection. It keeps the current server and remembers it in
            // deselectedDesktopServer for a possible reselect. A server equal to the current one
            // is ignored.
            set
            {
                if (value == null)
                {
                    // If switching the dashboard we may need to reselect
                    deselectedDesktopServer = selectedDesktopServer;
                    return;
                }

                if (Equals(value, selectedDesktopServer))
                {
                    return;
                }

                // The previous server is captured so that a rejected or failed switch can restore
                // it through ResetSelectedServer.
                var previousDesktopServer = selectedDesktopServer;
                selectedDesktopServer = value;
                deselectedDesktopServer = null;

                // Selection and Title change before any connection attempt. If the switch fails,
                // ResetSelectedServer raises both notifications again with the old server.
                OnPropertyChanged(nameof(SelectedDesktopServer));
                OnPropertyChanged(nameof(Title));

                // The switch runs on a thread-pool task and is not awaited, so the setter returns
                // at once. ActiveEditorContext and its notifications then change from that task.
                Task.Run(async () =>
                {
                    await AttemptServerSwitchAsync(previousDesktopServer, value);
                });
            }
        }

        /// <summary>
        /// Returns false for a null server or a failed first connection, leaving
        /// selectedDesktopServer unset. On success it writes the backing field directly, so no
        /// notification is raised and no background switch starts. It then fills in the diagnostic
        /// details for the now-active context.
        /// </summary>
        public async Task<bool> Initialise(IServerConnectionInformation initialServer)
        {
            if (initialServer == null || !await SwitchServerConnectionAsync(initialServer))
            {
                return false;
            }

            selectedDesktopServer = initialServer;
            SetDiagnosticsInformation(initialServer);

            return true;
        }

        /// <summary>
        /// Writes into the active context's server details, so it must run only after
        /// ActiveEditorContext points at the context for this server. Both callers ensure this by
        /// calling it after a successful switch.
        /// </summary>
        private void SetDiagnosticsInformation(IServerConnectionInformation serverInformation)
        {
            ServerDetailsViewModel.DiagnosticSuite.Host = serverInformation.ServerAddress;
            ServerDetailsViewModel.DiagnosticSuite.Port = serverInformation.DiagnosticSuitePort;
        }

        private async Task AttemptServerSwitchAsync(
            IServerConnectionInformation previousServer,
            IServerConnectionInformation newServer)
        {
            // The version check comes before the current context is touched, so the running editor
            // is left as it is and only the selection is reverted. ExtraBody lists the server name
            // and the version comparison text in the order of the {0} and {1} placeholders.
            if (!newServer.IsVersionMatch)
            {
                ResetSelectedServer(previousServer);
                
                localNotificationService.Show(nameof(WallManagement),
                    new SystemNotificationInfo
                    {
                        HeaderId = "0039",
                        BodyId = "0040",
                        HeaderDefaultText = "Failed To Switch Server",
                        BodyDefaultText = "Failed to switch to server {0} due to server version mismatch. \n{1}",
                        Type = SystemNotificationType.Error,
                        ExtraBody = new List<string>
                        {
                            newServer.ServerName,
                            newServer.VersionStringComparison,
                        },
                    });
                return;
            }
            
            bool wasSwitchSuccessful;

            try
            {
                // The wall list is hidden during the switch, and any wall being edited in the
                // current context is cancelled. An exception from either step or from the switch
                // itself counts as an unsuccessful switch.
                WallListVisible = false;
                ActiveEditorContext.CancelEditingWall();
                wasSwitchSuccessful = await SwitchServerConnectionAsync(newServer);
            }
            catch
            {
                wasSwitchSuccessful = false;
            }

            // The list is shown again in both outcomes. After a failure ActiveEditorContext was
            // not replaced, so it still shows the previous server's walls, matching the reverted
            // selection.
            WallListVisible = true;

            if (!wasSwitchSuccessful)
            {
                ResetSelectedServer(previousServer);

                localNotificationService.Show(nameof(WallManagement),
                    new SystemNotificationInfo
                    {
                        BodyDefaultText = $"Connection to {newServer.ServerName} failed",
                        BodyId = "111",
                        HeaderDefaultText = "Server Connection Error",
                        HeaderId = "110",
                        Type = SystemNotificationType.Error
                    });

                return;
            }

            // Only a successful switch is remembered, stored by server address under
            // "LastOpenWallManagementServer".
            userSettings.Set("LastOpenWallManagementServer", newServer.ServerAddress);
            SetDiagnosticsInformation(newServer);
        }

        /// <summary>
        /// Writes the backing field instead of using the setter, so no new background switch
        /// starts. The two notifications make the view show the previous server and title again.
        /// </summary>
        private void ResetSelectedServer(IServerConnectionInformation previousServer)
        {
            selectedDesktopServer = previousServer;
            OnPropertyChanged(nameof(SelectedDesktopServer));
            OnPropertyChanged(nameof(Title));
        }

        /// <summary>
        ///     Switches the server connection.
        /// </summary>
        /// <param name="desktopServerConnectionInfo">The desktopServer information.</param>
        /// <returns>Bool signing if the function was successful.</returns>
        private async Task<bool> SwitchServerConnectionAsync(
            IServerConnectionInformation desktopServerConnectionInfo)
        {
            // A cached context is reused as it is, without calling Initialise again, and the
            // switch reports success immediately.
            lock (synchroniseActiveEditorContext)
            {
                if (activeEditorContexts.TryGetValue(desktopServerConnectionInfo, out var existingClient))
                {
                    ActiveEditorContext = existingClient;
                    return true;
                }
            }

            // The new context is created and initialised outside the lock, because C# does not
            // allow await inside a lock block. If Initialise returns false, the context is neither
            // cached nor made active.
            var editorContext = editorContextFunc();

            if (!await editorContext.Initialise(desktopServerConnectionInfo))
            {
                return false;
            }

            lock (synchroniseActiveEditorContext)
            {
                ActiveEditorContext = editorContext;
                // Another switch to the same server may have cached a context while this one was
                // initialising. In that case this new context becomes active, but the entry cached
                // first stays in the dictionary.
                if (!activeEditorContexts.ContainsKey(desktopServerConnectionInfo))
                {
                    activeEditorContexts.Add(desktopServerConnectionInfo, editorContext);
                }

                return true;
            }
        }

        private void OnServerConnectionManagementServiceServersChanged(
            object sender,
            NotifyCollectionChangedEventArgs e)
        {
            // Acts only while a server is remembered from a null selection, and only for changes
            // that carry added items.
            if (deselectedDesktopServer == null)
            {
                return;
            }

            if (!(e.NewItems?.Count > 0))
            {
                return;
            }

            foreach (ServerConnectionInformation server in e.NewItems)
            {
                if (!server.Equals(deselectedDesktopServer))
                {
                    continue;
                }

                // The field is set to null and then back, with a notification each time, so
                // bindings see a real change and reselect the item. Direct writes bypass the
                // setter's null handling and its switch. The restored server is the one whose
                // context is still active, so no reconnection is needed.
                selectedDesktopServer = null;
                OnPropertyChanged(nameof(SelectedDesktopServer));
                selectedDesktopServer = deselectedDesktopServer;
                OnPropertyChanged(nameof(SelectedDesktopServer));
                deselectedDesktopServer = null;
            }
        }

        /// <summary>
        /// Copies the cached contexts under the lock and awaits CleanUpAsync on each one in turn
        /// outside it, then empties the cache. After that it cleans up the main editor of the
        /// context that was active, detaches from the server list and raises WallManagementClosed.
        /// </summary>
        public async void OnTabClosedByUser()
        {
            List<IEditorContext> editorContexts;
            lock (synchroniseActiveEditorContext)
            {
                editorContexts = new List<IEditorContext>(activeEditorContexts.Values);
            }

            foreach (var editorContext in editorContexts)
            {
                await editorContext.CleanUpAsync();
            }

            lock (synchroniseActiveEditorContext)
            {
                activeEditorContexts.Clear();
            }

            // Runs while activeEditorContext still refers to the last active context, so that
            // context's main editor is reached before the field is cleared on the next line.
            MainEditorViewModel?.Cleanup();
            // The field is cleared directly so that the setter, which dereferences its value, does
            // not run and no property notifications are raised.
            activeEditorContext = null;
            
            ((INotifyCollectionChanged)serverConnectionManagementService.Servers).CollectionChanged -= OnServerConnectionManagementServiceServersChanged;

            WallManagementClosed?.Invoke(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Only the ConnectionState name is forwarded; any other property change on the active
        /// context is ignored. The match uses nameof of this class's property, so the context must
        /// report that same name.
        /// </summary>
        private void ActiveEditorContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ConnectionState):
                    OnPropertyChanged(nameof(ConnectionState));
                    break;
            }
        }
    }
}
