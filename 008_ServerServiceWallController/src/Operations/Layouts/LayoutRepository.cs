/*
 * Keeps the in-memory list of saved layouts in step with the layout data service, the security
 * entities, the callback hub and the current open layout. Callers watch changes through a
 * read-only observable view of a private collection. Every change is written to the data service
 * first, then applied to the collection, and then announced through the callback hub. Adding a
 * layout with an existing name replaces that layout. Deleting the open layout first clears the
 * open layout record.
 */
namespace Server.Service.WallController.Operations.Layouts
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;

    using global::Core.Utility;
    using Domain.Models.Layouts;
    using Server.Data.Services;
    using Server.WebAPI.InternalInterface.Services;
    using Server.WebAPI.Interface.Authorisation;

    public class LayoutRepository : Interfaces.ILayoutRepository
    {
        private readonly ICallbackHubService callbackHubService;
        private readonly ICurrentLayoutOperations currentLayoutOperations;
        private readonly ILayoutAuthorisationService layoutAuthorisationService;
        private readonly ILayoutDataService layoutDataService;
        /// <summary>
        /// Only this class changes this collection; the public Layouts wrapper shows every change
        /// made to it.
        /// </summary>
        private readonly ObservableCollection<Layout> layouts = new ObservableCollection<Layout>();

        public LayoutRepository(
            ICallbackHubService callbackHubService,
            ICurrentLayoutOperations currentLayoutOperations,
            ILayoutAuthorisationService layoutAuthorisationService,
            ILayoutDataService layoutDataService)
        {
            this.callbackHubService = callbackHubService;
            this.currentLayoutOperations = currentLayoutOperations;
            this.layoutAuthorisationService = layoutAuthorisationService;
            this.layoutDataService = layoutDataService;

            this.Layouts = new ReadOnlyObservableCollection<Layout>(this.layouts);
        }

        public ReadOnlyObservableCollection<Layout> Layouts { get; }
        
        /// <summary>
        /// Adds every stored layout to the collection without clearing it first, so it is meant to
        /// run once, before the other methods are used.
        /// </summary>
        public async Task InitialiseAsync()
        {
            var layouts = await this.layoutDataService.GetAllLayoutsAsync();

            foreach (var layout in layouts)
            {
                this.layouts.Add(layout);
            }
        }

        public async Task AddLayoutAsync(
            Layout layout,
            bool trackLayout = true)
        {
            ValueGuard.ThrowIfNull(layout, nameof(layout));

            // Layouts are matched by name here, but by LayoutId when deleting and updating.
            var existingLayout = this.layouts.FirstOrDefault(l => l.Name == layout.Name);
            if (existingLayout != null)
            {
                // Replacing a layout goes through the full delete path: the old layout is removed
                // from storage and from the collection, deleted subscribers are notified, and the
                // open layout record is cleared if the old layout was open.
                await this.DeleteLayoutAsync(existingLayout);
            }
            await this.layoutDataService.SaveLayoutAsync(layout);

            this.layouts.Add(layout);

            // A replacement keeps the security entity of the layout it replaced, so a new entity
            // is made only for a name that did not exist yet.
            if (existingLayout == null)
            {
                // new layout, create a new security entity for it
                this.layoutAuthorisationService.CreateSecurityEntityForLayout(layout);
            }

            await this.callbackHubService.LayoutAddedAsync(layout);

            // By default the added layout becomes the recorded open layout, with a fresh wall
            // instance id and no local path.
            if (trackLayout)
            {
                await this.currentLayoutOperations.RecordOpenLayoutAsync(layout);
            }
        }

        public async Task DeleteLayoutAsync(
            Layout layout,
            bool enforceSecurity = false)
        {
            if (layout == null)
            {
                return;
            }

            // Authorisation is checked by layout name before any lookup; the replace path in
            // AddLayoutAsync passes false, so replacing a layout skips this check.
            if (enforceSecurity)
            {
                this.layoutAuthorisationService.AuthoriseDeleteLayout(layout.Name);
            }
            
            var existingLayout = this.layouts.FirstOrDefault(l => l.LayoutId == layout.LayoutId);
            // A layout that is not in the collection is ignored, so nothing is deleted from
            // storage for it.
            if (existingLayout == null)
            {
                return;
            }
            
            // This compares references, so it matches only when the open layout is the same
            // instance as the one held in the collection.
            if (existingLayout == this.currentLayoutOperations.OpenLayout)
            {
                await this.currentLayoutOperations.ClearOpenLayoutInfoAsync();
            }

            await this.layoutDataService.DeleteLayoutAsync(layout);
            this.layouts.Remove(layout);
            await this.callbackHubService.LayoutDeletedAsync(layout.LayoutId);
        }

        public async Task UpdateLayoutAsync(Layout layout)
        {
            var existingLayout = this.layouts.FirstOrDefault(l => l.LayoutId == layout.LayoutId);
            if (existingLayout == null)
            {
                throw new InvalidOperationException("Cannot update layout that does not exist in LayoutRepository.Layouts");
            }

            // The existing instance is updated in place, so references to it held elsewhere,
            // including in the collection, see the new values.
            existingLayout.UpdateFromExisting(layout);
            await this.layoutDataService.SaveLayoutAsync(existingLayout);

            // Saving an update also records the layout as open, which sends its id to the desktop
            // server as the last open layout.
            await this.currentLayoutOperations.RecordOpenLayoutAsync(existingLayout);

            await this.callbackHubService.LayoutUpdatedAsync(layout);
        }
    }
}
