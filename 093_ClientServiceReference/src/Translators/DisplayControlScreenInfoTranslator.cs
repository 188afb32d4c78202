/*
 * Converts a ScreenDto into DisplayControlScreenInfo, keeping only its Id and DisplayControlState.
 * WallTranslator calls it through IDisplayControlScreenInfoTranslator for each screen of a wall,
 * and a null ScreenDto throws through ValueGuard.
 */
using Core.Utility;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public class DisplayControlScreenInfoTranslator : IDisplayControlScreenInfoTranslator
    {
        public DisplayControlScreenInfo TranslateScreenDtoToDisplayControlScreenInfo(ScreenDto screenDto)
        {
            ValueGuard.ThrowIfNull(screenDto, nameof(screenDto));

            return new DisplayControlScreenInfo
            {
                DisplayControlState = screenDto.DisplayControlState,
                Id = screenDto.Id
            };
        }
    }
}
