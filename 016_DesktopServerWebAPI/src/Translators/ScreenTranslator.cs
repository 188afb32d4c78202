/*
 * Maps a domain screen to its DTO. It copies both location rectangles, uses the screen's Order as
 * the Id, and folds the three flags of the connected display-control screen into one
 * DisplayControlState. A screen with no ConnectedScreen reports not connected, not configured and
 * NotSupported.
 */
using System;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.Primitives;
using Shared.Data.Enums;

namespace DesktopServer.WebAPI.Translators
{
    public class ScreenTranslator : IScreenTranslator
    {
        public ScreenDto TranslateScreenToDto(Screen screen)
        {
			return new ScreenDto
			{
				RelativeDesktopLocation = new RectangleDto(screen.RelativeDesktopLocation),
				RelativeGroupLocation = new RectangleDto(screen.RelativeGroupLocation),
				IsDisplayConnected = screen?.ConnectedScreen?.IsDisplayConnected ?? false,
				IsDisplayManagementConfigured = screen?.ConnectedScreen?.IsDisplayManagementConfigured ?? false,
				DisplayControlState = screen.ConnectedScreen == null ? DisplayControlState.NotSupported : GetDisplayControlState(screen.ConnectedScreen),
				Id = (int)screen.Order
			};
        }

        /// <summary>
        /// Checks run from most to least capable. For example, supported=true, configured=false,
        /// connected=true returns SupportedAndNotConfigured, and the connection flag is ignored.
        /// Any screen where management is not supported returns NotSupported, whatever the other
        /// two flags are.
        /// </summary>
        private static DisplayControlState GetDisplayControlState(DisplayControlScreen displayControlScreen)
        {
            if (displayControlScreen.IsDisplayManagementSupported && displayControlScreen.IsDisplayManagementConfigured && displayControlScreen.IsDisplayConnected)
            {
                return DisplayControlState.SupportedConfiguredAndConnected;
            }

            if (displayControlScreen.IsDisplayManagementSupported && displayControlScreen.IsDisplayManagementConfigured && !displayControlScreen.IsDisplayConnected)
            {
                return DisplayControlState.SupportedConfiguredAndNotConnected;
            }

            if (displayControlScreen.IsDisplayManagementSupported && !displayControlScreen.IsDisplayManagementConfigured)
            {
                return DisplayControlState.SupportedAndNotConfigured;
            }

            if (!displayControlScreen.IsDisplayManagementSupported)
            {
                return DisplayControlState.NotSupported;
            }

            throw new ArgumentException("Unexpected state for parameter displayControlScreen in GetDisplayControlState");
        }
    }
}
