/*
 * Converts a desktop-server power-level DTO into the domain DisplayControlPowerLevel. It copies
 * the wall id and current level, and converts the nested collection of per-display level entries
 * through a private helper.
 */
using System.Collections.Generic;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public class DisplayControlPowerLevelTranslator : IDisplayControlPowerLevelTranslator
    {
        public DisplayControlPowerLevel TranslateFromDto(DisplayControlPowerLevelDto dto)
        {
            return new DisplayControlPowerLevel
                   {
                       WallId = dto.WallId,
                       CurrentAndSupportedPowerLevels = ConvertFromDto(dto.CurrentAndSupportedPowerLevels),
                       CurrentPowerLevel = dto.CurrentPowerLevel
                   };
        }

        /// <summary>
        /// Walks the entries in their given order and builds a new list with one domain entry per
        /// DTO. Each entry keeps its current level and its supported-level flags unchanged. A null
        /// sequence throws NullReferenceException in the foreach.
        /// </summary>
        private List<DisplayControlPowerLevelInfo> ConvertFromDto(IEnumerable<DisplayControlPowerLevelInfoDto> dto)
        {
            var output = new List<DisplayControlPowerLevelInfo>();

            foreach (DisplayControlPowerLevelInfoDto x in dto)
            {
                output.Add(new DisplayControlPowerLevelInfo
                           {
                               CurrentPowerLevel = x.CurrentPowerLevel,
                               SupportedPowerLevelFlags = x.SupportedPowerLevelFlags
                           });
            }

            return output;
        }
    }
}
