/*
 * Tracks which layout is currently open on this wall and mirrors that choice to the desktop
 * server. The open layout, its wall instance id and any local file path are held by the current
 * layout service, which every read here simply passes through. Recording a layout updates that
 * service first and then sends the last open layout id for this wall to the desktop server.
 * Clearing works the same way, and the caller can choose to skip the server update.
 */
namespace Server.Service.WallController.Operations.Layouts
{
    using System;
    using System.Threading.Tasks;
    using global::Core.Utility;
    using global::Core.Utility.Interfaces;
    using Domain.Models.Layouts;
    using Interfaces;
    using Server.ServiceReference;
    using Server.WebAPI.Interface.Models;

    public class CurrentLayoutOperations : ICurrentLayoutOperations
    {
        private readonly IWallIdProvider wallIdProvider;
        private readonly IDesktopServerClient desktopServerClient;
        private readonly ICurrentLayoutService currentLayoutService;

        public CurrentLayoutOperations(
            IWallIdProvider wallIdProvider,
            IDesktopServerClient desktopServerClient,
            ICurrentLayoutService currentLayoutService)
        {
            this.wallIdProvider = wallIdProvider;
            this.desktopServerClient = desktopServerClient;
            this.currentLayoutService = currentLayoutService;
        }

        public Layout OpenLayout => this.currentLayoutService.Layout;

        public async Task RecordOpenLayoutAsync(Layout layout, LocalLayoutDto localLayoutDto = null)
        {
            ValueGuard.ThrowIfNull(layout, nameof(layout));

            // A layout opened from a local file keeps the client's wall instance id; any other
            // layout gets a fresh Guid on every call, so recording the same layout twice yields
            // two different instance ids.
            var wallInstanceGuid = localLayoutDto?.ClientWallInstanceId ?? Guid.NewGuid();
            var localFilePath = localLayoutDto?.Filepath ?? String.Empty;
            
            await this.currentLayoutService.SetCurrentLayoutAsync(layout, wallInstanceGuid, localFilePath);

            // Local file layouts are reported to the desktop server as Guid.Empty rather than by
            // their id, so only layouts held by the server are remembered as last open.
            var lastLayoutId = localLayoutDto != null ? Guid.Empty : layout.LayoutId;
            await this.desktopServerClient.SetLastOpenLayoutIdAsync(this.wallIdProvider.WallId, lastLayoutId);
        }

        public LayoutInformationDto GetCurrentOpenLayout()
        {
            return this.currentLayoutService.GetCurrentLayout();
        }

        public async Task ClearOpenLayoutInfoAsync(bool suppressLastOpenLayoutChange = false)
        {        
            await this.currentLayoutService.ClearCurrentLayoutAsync();
            
            // Callers pass true when another layout is about to be recorded, which avoids briefly
            // reporting Guid.Empty as the last open layout.
            if (!suppressLastOpenLayoutChange)
            {
                await this.desktopServerClient.SetLastOpenLayoutIdAsync(this.wallIdProvider.WallId, Guid.Empty);
            }
        }

        public string GetLocalFilePath()
        {
            return this.currentLayoutService.LocalFilePath;
        }
    }
}
