/*
 * Builds the domain DisplayControlPowerState from either of two DTO types with the same name, one
 * from the desktop server and one from the wall server. Both give the same domain shape.
 */
using Client.Domain.Models;

namespace Client.ServiceReference.Translators
{
    public class DisplayControlPowerStateTranslator : IDisplayControlPowerStateTranslator
    {
        /// <summary>
        /// The desktop-server DTO names its transition flag IsScreenTransition. That flag becomes
        /// the domain IsTransition.
        /// </summary>
        public DisplayControlPowerState FromDesktopServerDto(WebAPI.DesktopServer.DisplayControlPowerStateDto dto)
        {
            return new DisplayControlPowerState
                   {
                       WallId = dto.WallId,
                       SupportedPowerState = dto.SupportedPowerState,
                       CurrentPowerState = dto.CurrentPowerState,
                       IsTransition = dto.IsScreenTransition
                   };
        }

        /// <summary>
        /// The wall-server DTO already uses IsTransition, so every field maps across by name.
        /// </summary>
        public DisplayControlPowerState FromWallServerDto(WebAPI.WallServer.DisplayControlPowerStateDto dto)
        {
            return new DisplayControlPowerState
                   {
                       WallId = dto.WallId,
                       SupportedPowerState = dto.SupportedPowerState,
                       CurrentPowerState = dto.CurrentPowerState,
                       IsTransition = dto.IsTransition
                   };
        }
    }
}
