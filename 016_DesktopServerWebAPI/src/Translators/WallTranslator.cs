/*
 * Flattens an IWall into a WallDto, reading mostly from its WallConfig plus the wall's
 * OperationalState. Display-control settings go to the injected translator. Screens go one at a
 * time to the injected screen translator. The display group goes through a private, null-tolerant
 * copy of DisplayGroupTranslator's mapping. IsBlueprintWall is true only when the wall id equals
 * GuidGenerator.DefaultBlueprintWallId.
 */
using System.Linq;
using Core.Utility;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.Primitives;

namespace DesktopServer.WebAPI.Translators
{
    internal sealed class WallTranslator : IWallTranslator
    {
        private readonly IDisplayControlSettingsTranslator displayControlSettingsTranslator;
        private readonly IScreenTranslator screenTranslator;

        public WallTranslator(
            IDisplayControlSettingsTranslator displayControlSettingsTranslator,
            IScreenTranslator screenTranslator)
        {
            this.displayControlSettingsTranslator = displayControlSettingsTranslator;
            this.screenTranslator = screenTranslator;
        }

        public WallDto TranslateWallToDto(IWall wall)
        {
            // Only the wall itself is guarded. A null WallConfig, WallStorageDirectory,
            // ValidationFailures, ScreenRectangles or LayoutSettings throws NullReferenceException
            // while the initializer runs, so no partly filled DTO is returned.
            ValueGuard.ThrowIfNull(wall, nameof(wall));
            // The storage directory is exposed as its full path string. Each validation failure
            // becomes a new ValidationCodeDto. DisplayControlSettings is null when the config has
            // none. The collections are turned into lists straight away, so the DTO does not
            // depend on the config afterwards.
            var wallDto = new WallDto
            {
                WallId = wall.WallConfig.WallId,
                WallName = wall.WallConfig.WallName,
                WallPort = wall.WallConfig.WallPort,
                CliPort = wall.WallConfig.CLIPort,
                CollaborationPort = wall.WallConfig.CollaborationPort,
                AutoStart = wall.WallConfig.AutoStart,
                ShowInWebUi = wall.WallConfig.ShowInWebUi,
                IsPartition = wall.WallConfig.IsPartition,
                DisplayGroup = TranslateDisplayGroupToDto(wall.WallConfig.DisplayGroup),
                DisplayGroupRelativeBounds = new RectangleDto(wall.WallConfig.DisplayGroupRelativeBounds),
                DesktopRelativeBounds = new RectangleDto(wall.WallConfig.DesktopRelativeBounds),
                ScreenRectangles = wall.WallConfig.ScreenRectangles.Select(s => new RectangleDto(s)).ToList(),
                Screens = TranslateScreenDtos(wall),
                WallStorageDirectory = wall.WallConfig.WallStorageDirectory.FullName,
                ConfigLastUpdated = wall.WallConfig.LastUpdated,
                ConfigState = wall.WallConfig.State,
				ValidationFailures = wall.WallConfig.ValidationFailures.Select(v => new ValidationCodeDto
                { 
                    Description = v.Description,
                    Severity = v.Severity,
                    ValidationCode = v.ValidationCode,
                }).ToList(),
                WallConfigType = wall.WallConfig.WallConfigType,
                OperationalState = wall.OperationalState,
                IsBlueprintWall = wall.WallConfig.WallId == GuidGenerator.DefaultBlueprintWallId,
                WallIconName = wall.WallConfig.WallIconName,
                WallColourName = wall.WallConfig.WallColourName,
                DisplayControlSettings = displayControlSettingsTranslator.TranslateDisplayControlSettingToDto(wall.WallConfig.DisplayControlSettings),
                LayoutSettings = new LayoutSettingsDto
                {
                    OpenLayoutOnStartup = wall.WallConfig.LayoutSettings.OpenLayoutOnStartup,
                    SpecifiedLayoutId = wall.WallConfig.LayoutSettings.SpecifiedLayoutId
                }
            };
            return wallDto;
        }

        /// <summary>
        /// Same mapping as DisplayGroupTranslator, except that a wall with no display group gets a
        /// null DisplayGroup instead of an exception.
        /// </summary>
        private static DisplayGroupDto TranslateDisplayGroupToDto(DisplayGroup displayGroup)
        {
            if (displayGroup == null) { return null; }
            return new DisplayGroupDto
            {
                Id = displayGroup.Id,
                Name = displayGroup.Name,
                RelativeDesktopLocation = new RectangleDto(displayGroup.RelativeDesktopLocation),
            };
        }
        
        /// <summary>
        /// Keeps the order of wall.Screens. A wall with no screens gets an empty list, not null.
        /// </summary>
        private System.Collections.Generic.List<ScreenDto> TranslateScreenDtos(IWall wall)
        {
            var screenDtos = new System.Collections.Generic.List<ScreenDto>();
            foreach (var screen in wall.Screens)
            {
                screenDtos.Add(screenTranslator.TranslateScreenToDto(screen));
            }
            return screenDtos;
        }
    }
}
