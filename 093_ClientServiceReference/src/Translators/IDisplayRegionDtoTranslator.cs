/*
 * Converts display regions between wall server DTOs and domain interfaces: single items go both
 * ways, while whole lists only go from DTOs to domain regions.
 */
using System.Collections.Generic;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public interface IDisplayRegionDtoTranslator
    {
        IDisplayRegion TranslateDisplayRegionDtoToDisplayRegion(DisplayRegionDto dto);

        List<IDisplayRegion> TranslateDisplayRegionDtoListToDisplayRegionList(List<DisplayRegionDto> dto);

        DisplayRegionDto TranslateDisplayRegionToDisplayRegionDto(IDisplayRegion region);
    }
}
