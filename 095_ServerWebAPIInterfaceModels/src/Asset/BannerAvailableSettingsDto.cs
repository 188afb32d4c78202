/*
 * Carries a DPI value and a list of per-font point-to-pixel scalars for banners.
 */
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class BannerAvailableSettingsDto
    {
        public double Dpi { get; set; }
        public List<FontInformationDto> FontInformationDtos { get; set; }
    }
}
