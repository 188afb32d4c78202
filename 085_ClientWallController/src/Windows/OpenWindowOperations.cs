/*
 * Builds OpenWindowRequestV2 requests from a list of source ids and sends them through the
 * supplied service proxy. Both public methods follow one path. CreateNewWindowRequestFromSources
 * fills in transparency, borders and sources from configuration and user settings. One of the two
 * SetRequestedLocation overloads then sets placement: a free rectangle for an unanchored floating
 * window, or a named template cell for an anchored one. Only after that is OpenWindowAsync
 * awaited.
 */
namespace Client.WallController.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows;
    using WindowStyle = System.Windows.WindowStyle;

    using global::Core.Utility;
    using global::Core.Utility.Interfaces;
    using global::Core.Utility.Models;

    using Client.ServiceReference;
    using Client.ServiceReference.WebAPI.WallServer;

    public class OpenWindowOperations : IOpenWindowOperations
    {
        private readonly IConfig config;
        private readonly IUserSettings userSettings;

        public OpenWindowOperations(
            IConfig config,
            IUserSettings userSettings)
        {
            ValueGuard.ThrowIfNull(config, nameof(config));
            ValueGuard.ThrowIfNull(userSettings, nameof(userSettings));

            this.config = config;
            this.userSettings = userSettings;
        }

        public async Task OpenFloatingWindowAsync(List<Guid> sourceIds, Rectangle windowRect, IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(sourceIds, nameof(sourceIds));

            var request = this.CreateNewWindowRequestFromSources(sourceIds);
            // Floating windows carry an explicit rectangle and are marked as not anchored.
            this.SetRequestedLocation(request, windowRect);

            await service.OpenWindowAsync(request);
        }

        public async Task OpenRegionWindowAsync(List<Guid> sourceIds, string templateCell, IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(sourceIds, nameof(sourceIds));
            ValueGuard.ThrowIfNull(templateCell, nameof(templateCell));
            
            var request = this.CreateNewWindowRequestFromSources(sourceIds);
            this.SetRequestedLocation(request, templateCell);

            await service.OpenWindowAsync(request);
        }

        private OpenWindowRequestV2 CreateNewWindowRequestFromSources(List<Guid> sourceDefinintionIds)
        {
            // A missing or unparseable DefaultWindowStyle setting falls back to None, which gives
            // ShowBorders false. A stored value of ThreeDBorderWindow parses and gives ShowBorders
            // true.
            if (!Enum.TryParse(this.userSettings.Get<string>(UserSettingKeys.DefaultWindowStyle), out WindowStyle windowStyle))
            {
                windowStyle = WindowStyle.None;
            }

            // The config value defaults to "true" when absent. Any text that bool.TryParse
            // rejects, such as "yes", also falls back to transparent.
            if (!bool.TryParse(this.config.SafeGetSetting(WindowProperties.Transparent, "true"), out bool isTransparent))
            {
                isTransparent = true;
            }

            // One DTO per id, in list order. Duplicate ids are kept, and an empty list gives a
            // request with no sources.
            var sources = new List<SourceOpenParamsDto>();
            foreach (var sourceid in sourceDefinintionIds)
            {
                sources.Add(new SourceOpenParamsDto { SourceId = sourceid });
            }

            return new OpenWindowRequestV2
            {
                IsTransparent = isTransparent,
                ShowBorders = windowStyle != WindowStyle.None,
                Sources = sources
            };
        }

        private void SetRequestedLocation(OpenWindowRequestV2 request, Rectangle windowRect)
        {
            request.IsAnchored = false;
            request.Location = new RectangleDto
            {
                Height = windowRect.Height,
                Width = windowRect.Width,
                X = windowRect.X,
                Y = windowRect.Y
            };
        }

        private void SetRequestedLocation(OpenWindowRequestV2 request, string templateCell)
        {
            request.IsAnchored = true;
            request.TemplateCell = templateCell;

            // Location is cleared so an anchored request carries only the template cell.
            request.Location = null;
        }
    }
}
