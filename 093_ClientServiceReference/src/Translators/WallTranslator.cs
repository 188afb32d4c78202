/*
 * Builds the client Wall model from a WallDto received from the desktop server. Scalar fields are
 * copied, ports are converted to ushort, and rectangles are rebuilt as System.Drawing.Rectangle.
 * The display group and each screen are handed to injected translators. Validation failures,
 * display control settings and layout settings are mapped by private helpers in this class, and
 * missing settings become default objects rather than null.
 */
using Core.Utility;
using System;
using System.Linq;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Client.ServiceReference.Translators
{
    public class WallTranslator : IWallTranslator
    {
        /// <summary>
        /// Supplied through the constructor; the wall's display group and each of its screens are
        /// delegated to these.
        /// </summary>
        private readonly IDisplayGroupTranslator displayGroupTranslator;
        private readonly IDisplayControlScreenInfoTranslator displayControlScreenInfoTranslator;

        public WallTranslator(IDisplayGroupTranslator displayGroupTranslator, IDisplayControlScreenInfoTranslator displayControlScreenInfoTranslator)
        {
            this.displayGroupTranslator = displayGroupTranslator;
            this.displayControlScreenInfoTranslator = displayControlScreenInfoTranslator;
        }

        public Wall TranslateDtoToWall(WallDto wallDto)
        {
            ValueGuard.ThrowIfNull(wallDto, nameof(wallDto));
            // Convert.ToUInt16 throws OverflowException for a port outside 0 to 65535 (for example
            // 70000), so a bad port fails the whole translation instead of wrapping. DisplayGroup
            // stays null when the DTO has none, whereas ScreenRectangles, ValidationFailures and
            // Screens are enumerated directly and must be non-null.
            return new Wall
            {
                WallId = wallDto.WallId,
                WallName = wallDto.WallName,
                WallPort = Convert.ToUInt16(wallDto.WallPort),
                CLIPort = Convert.ToUInt16(wallDto.CliPort),
                CollaborationPort = Convert.ToUInt16(wallDto.CollaborationPort),
                DisplayGroup = wallDto.DisplayGroup != null ? displayGroupTranslator.TranslateDtoToDisplayGroup(wallDto.DisplayGroup) : null,
                ConfigState = wallDto.ConfigState,
                ConfigLastUpdated = wallDto.ConfigLastUpdated,
                DesktopRelativeBounds = new Rectangle(wallDto.DesktopRelativeBounds.X, wallDto.DesktopRelativeBounds.Y, wallDto.DesktopRelativeBounds.Width,
                                                        wallDto.DesktopRelativeBounds.Height),
                IsPartition=wallDto.IsPartition,
                ScreenRectangles = wallDto.ScreenRectangles.Select(s => new Rectangle(s.X, s.Y, s.Width, s.Height)).ToList(),
                AutoStart = wallDto.AutoStart,
                ShowInWebUi = wallDto.ShowInWebUi,
                OperationalState = wallDto.OperationalState,
                WallConfigType = wallDto.WallConfigType,
                WallStorageDirectory = wallDto.WallStorageDirectory,
                ValidationFailures = wallDto.ValidationFailures.Select(TranslateValidationFailureFromDto).ToList(),
                IsBlueprintWall = wallDto.IsBlueprintWall,
                WallColorName = wallDto.WallColourName,
                WallIconName = wallDto.WallIconName,
                DisplayControlSettings = TranslateDisplayControlSettingsFromDto(wallDto.DisplayControlSettings),
                LayoutSettings = TranslateLayoutSettingsFromDto(wallDto.LayoutSettings),
                WallScreens = TranslateScreenType(wallDto.Screens)
            };
        }

        /// <summary>
        /// Materialises the screen sequence once with ToList, then translates each ScreenDto in
        /// order into a new ObservableCollection; an empty input returns an empty collection.
        /// </summary>
        private ObservableCollection<DisplayControlScreenInfo> TranslateScreenType(System.Collections.Generic.IEnumerable<ScreenDto> screenDtos)
        {             
            ObservableCollection<DisplayControlScreenInfo> output = new ObservableCollection<DisplayControlScreenInfo>();
            var screenDtoEnumerated = screenDtos.ToList();
            if (!screenDtoEnumerated.Any()) { return output; }
            foreach (var screenDto in screenDtoEnumerated)
            {
                output.Add(displayControlScreenInfoTranslator.TranslateScreenDtoToDisplayControlScreenInfo(screenDto));
            }
            return output;
        }

        /// <summary>
        /// Null entries in the failure list map to null, so Wall.ValidationFailures keeps nulls at
        /// the same positions.
        /// </summary>
        private static WallValidationFailure TranslateValidationFailureFromDto(ValidationCodeDto validationCodeDto)
        {
            if (validationCodeDto == null) { return null; }
            return new WallValidationFailure
            {
                Description = validationCodeDto.Description,
                Severity = validationCodeDto.Severity,
                ValidationCode = validationCodeDto.ValidationCode
            };
        }
        private DisplayControlSettings TranslateDisplayControlSettingsFromDto(DisplayControlSettingsDto displayControlSettingsDto)
        {
            // A missing settings DTO yields a DisplayControlSettings with its default values, so
            // the wall never gets a null object here.
            if (displayControlSettingsDto == null) { return new DisplayControlSettings(); }
            return new DisplayControlSettings
            {
                PowerOnAtStartup = displayControlSettingsDto.PowerOnAtStartup,
                PowerOffAtShutdown = displayControlSettingsDto.PowerOffAtShutdown
            };
        }

        private LayoutSettings TranslateLayoutSettingsFromDto(LayoutSettingsDto layoutSettingsDto)
        {
            // Likewise, a missing layout DTO gives a default LayoutSettings instead of null.
            if (layoutSettingsDto == null) { return new LayoutSettings(); }
            return new LayoutSettings
            {
                OpenLayoutOnStartup = layoutSettingsDto.OpenLayoutOnStartup,
                SpecifiedLayoutId = layoutSettingsDto.SpecifiedLayoutId
            };
        }
    }
}
