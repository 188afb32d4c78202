/*
 * Opens and tracks remote-connection tabs, one per source definition id. Requests come either
 * directly through AddRemoteConnectionTab or as messenger messages once Initialise has registered
 * for them. A source is resolved to an RGB or VNC definition, with crop sources resolved to their
 * RGB parent. An existing live tab for that id is brought to the front; otherwise a new view model
 * from the factory is initialised, tracked and added to the tab controller. When a tab reports it
 * has closed, the manager unhooks it, returns focus to the opening wall's tab if needed, and
 * removes the tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Client.Domain.Sources.Interfaces;
using Client.Shell.Models;
using Client.Shell.Services;
using Client.WallController;
using Client.WallController.Messages;
using Diagnostics.Logging;
using GalaSoft.MvvmLight.Messaging;

namespace Client.Shell.ViewModels.RemoteConnection
{
	public class RemoteConnectionTabViewModelManager : IRemoteConnectionTabViewModelManager
	{
        private readonly ITabController tabController;
        private readonly Func<IRemoteConnectionTabViewModel> remoteConnectionTabViewModelFactory;
        /// <summary>
        /// Keyed by the resolved definition's id, so a crop of an RGB source and that RGB source
        /// share one tab.
        /// </summary>
        private readonly Dictionary<Guid, IRemoteConnectionTabViewModel> remoteConnectionTabViewModels;

        private bool initialised;

        public RemoteConnectionTabViewModelManager(ITabController tabController, Func<IRemoteConnectionTabViewModel> remoteConnectionTabViewModelFactory)
        {
            this.tabController = tabController;
            this.remoteConnectionTabViewModelFactory = remoteConnectionTabViewModelFactory;

            this.remoteConnectionTabViewModels = new Dictionary<Guid, IRemoteConnectionTabViewModel>();
        }

		public void Initialise() 
        {
			// Repeated calls return early, so the messenger registration happens only once.
			if (this.initialised)
			{
				return;
			}

			this.initialised = true;

			Messenger.Default.Register<OpenDranorixRemoteConnectionMessage>(this, this.OpenDranorixRemoteConnection);
        }

        public void AddRemoteConnectionTab(ISourceDefinition sourceDefinition, IWall wall)
        {
            ISourceDefinition sourceDefinitionToUse;
            // Resolution order: a crop source must have an RGB parent, then RGB, then VNC;
            // anything else is logged and ignored.
            var croppedSource = sourceDefinition as ICropSourceDefinition;
            if (croppedSource != null)
            {
                var croppedParentRgbSource = croppedSource.ParentSource as IRgbSourceDefinition;
                if (croppedParentRgbSource == null)
                {
                    NativeDiagnostics.Log("AddRemoteConnectionTab: Failed to open - Cropped Source selected parent is not an RGB source.");
                    return;
                }

                sourceDefinitionToUse = croppedParentRgbSource;
            }
            else
            {
                var rgbSource = sourceDefinition as IRgbSourceDefinition;
                if (rgbSource != null)
                {
                    sourceDefinitionToUse = rgbSource;
                }
                else
                {
                    var vncSource = sourceDefinition as IVncSourceDefinition;

                    if (vncSource != null )
                    {
                        sourceDefinitionToUse = vncSource;
                    }
                    else
                    {
                        NativeDiagnostics.Log("AddRemoteConnectionTab: Failed to open - Source selected is not an RGB source.");
                        return;
                    }
                }
            }

			// A tracked id whose tab is gone from the tab controller is treated as stale. It is
			// removed and a fresh tab is built below.
			if (this.remoteConnectionTabViewModels.ContainsKey(sourceDefinitionToUse.SourceDefinitionId))
			{
				var remoteConnectionTabViewModel = this.tabController.RemoteConnectionViewModelTabs.FirstOrDefault(w => w.SourceDefinitionId == sourceDefinitionToUse.SourceDefinitionId);

				if (remoteConnectionTabViewModel != null)
				{
                    this.tabController.ActiveTabDocument = remoteConnectionTabViewModel;
                    // Updates the opener so a later close returns focus to the wall that most
                    // recently asked for this tab.
                    this.remoteConnectionTabViewModels[sourceDefinitionToUse.SourceDefinitionId].TabOpenedByWall = wall;
                    return;
				}

                this.remoteConnectionTabViewModels.Remove(sourceDefinitionToUse.SourceDefinitionId);
			}

            var newRemoteConnectionTabViewModel = this.remoteConnectionTabViewModelFactory();
            newRemoteConnectionTabViewModel.Initialise(sourceDefinitionToUse, wall);
            // Subscribed here and unsubscribed in OnDranorixRemoteConnectionClosed, so each tab is
            // handled once.
            newRemoteConnectionTabViewModel.RemoteConnectionClosed += this.OnDranorixRemoteConnectionClosed;

            // Dictionary.Add throws on a duplicate key; the earlier early return or Remove ensures
            // the id is not present here.
            this.remoteConnectionTabViewModels.Add(sourceDefinitionToUse.SourceDefinitionId, newRemoteConnectionTabViewModel);
            this.tabController.AddTabDocument(newRemoteConnectionTabViewModel);
        }

        private void OpenDranorixRemoteConnection(OpenDranorixRemoteConnectionMessage obj)
        {
            // Messages without a source definition are ignored.
            if (obj.SourceDefinition == null)
            {
                return;
            }

            this.AddRemoteConnectionTab(obj.SourceDefinition, obj.Wall);
        }

        private void OnDranorixRemoteConnectionClosed(object sender, EventArgs e)
        {
            var remoteConnectionTabViewModel = sender as IRemoteConnectionTabViewModel;
            if (remoteConnectionTabViewModel == null) { return; }
            // Detached first so the same tab cannot trigger cleanup twice.
            remoteConnectionTabViewModel.RemoteConnectionClosed -= this.OnDranorixRemoteConnectionClosed;

            var currentTabViewModel = this.tabController.ActiveTabDocument as IRemoteConnectionTabViewModel;
            // Focus is moved only when the closing tab is the active one, matched by source id;
            // otherwise the active tab is left as is.
            if (currentTabViewModel != null && currentTabViewModel.SourceDefinitionId == remoteConnectionTabViewModel.SourceDefinitionId)
            {
                // The wall tab is matched by reference to the opener's IWall; if none matches, the
                // active document is not changed before removal.
                var wallTab = this.tabController.WallTabs.FirstOrDefault(w => w.WallViewModel.Wall == remoteConnectionTabViewModel.TabOpenedByWall);

                if (wallTab != null)
                {
                    this.tabController.ActiveTabDocument = wallTab;
                }
            }

            this.tabController.RemoveTabDocument(remoteConnectionTabViewModel);

            // Clears tracking so a later request for the same source builds a new tab.
            if (this.remoteConnectionTabViewModels.ContainsKey(remoteConnectionTabViewModel.SourceDefinitionId))
            {
                this.remoteConnectionTabViewModels.Remove(remoteConnectionTabViewModel.SourceDefinitionId);
            }
        }
	}
}
