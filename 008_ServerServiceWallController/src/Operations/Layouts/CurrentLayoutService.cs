/*
 * Holds the one layout currently open on a wall, along with its wall id, source file path, display
 * name and a dirty flag, and pushes that state to the callback hub whenever it changes. Opening a
 * layout replaces all the state, and clearing resets it. A change notification marks the layout
 * dirty. Every broadcast sends the DTO built by GetCurrentLayout, so callers receive the name,
 * dirty state, wall id and saved-to-file flag together.
 */
using System;
using System.IO.Abstractions;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Operations.Layouts
{
    public class CurrentLayoutService : ICurrentLayoutService
    {
        private readonly ICallbackHubService callbackHubService;
        private readonly ILayoutDtoFactory dtoFactory;
        private readonly IFileSystem fileSystem;

        private bool layoutDirty;
        private string layoutName;
        private Guid wallId;
        private string localLayoutFilePath;

        public CurrentLayoutService(ICallbackHubService callbackHubService, ILayoutDtoFactory dtoFactory, IFileSystem fileSystem)
        {
            this.callbackHubService = callbackHubService;
            this.dtoFactory = dtoFactory;
            this.fileSystem = fileSystem;
        }
        public Layout Layout { get; private set; }

        public string LocalFilePath => localLayoutFilePath;

        public async Task SetCurrentLayoutAsync(Layout layout, Guid wallId, string filePath = "")
        {
            ValueGuard.ThrowIfNull(layout, nameof(layout));

            Layout = layout;
            layoutDirty = false;
            this.wallId = wallId;
            localLayoutFilePath = filePath;
            // Runs after Layout and the path are assigned because GetLayoutName reads both.
            layoutName = GetLayoutName();

            await callbackHubService.LayoutOpenedAsync(GetCurrentLayout());
        }

        public LayoutInformationDto GetCurrentLayout()
        {
            // The fourth argument is true only when a non-blank file path was supplied when the
            // layout was opened.
            return dtoFactory.CreateLayoutInformationDto(Layout, layoutName, layoutDirty, !string.IsNullOrWhiteSpace(localLayoutFilePath), wallId);
        }

        public async Task LayoutChangedAsync()
        {
            // Once the layout is dirty, later changes send nothing until the layout is reopened or
            // cleared.
            if (Layout == null || layoutDirty)
            {
                return;
            }

            // With hub callbacks disabled the flag stays false, so each later change broadcasts
            // again.
            if (callbackHubService.LayoutCallbacksEnabled)
                layoutDirty = true;

            await callbackHubService.LayoutOpenedAsync(GetCurrentLayout());
        }

        public async Task ClearCurrentLayoutAsync()
        {
            // Captured before the reset so that clearing with nothing open sends no callback.
            var wasAvailable = Layout != null;

            Layout = null;
            layoutDirty = false;
            wallId = Guid.Empty;
            localLayoutFilePath = string.Empty;
            layoutName = string.Empty;

            if (wasAvailable)
            {
                await callbackHubService.LayoutOpenedAsync(GetCurrentLayout());
            }
        }

        private string GetLayoutName()
        {
            // A layout without a usable name takes its file name without extension, e.g. a path
            // ending in "Main.lay" gives "Main".
            if (string.IsNullOrWhiteSpace(Layout?.Name))
            {
                return fileSystem.Path.GetFileNameWithoutExtension(localLayoutFilePath);
            }

            return Layout.Name;
        }
    }
}
