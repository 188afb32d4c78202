/*
 * Two-way mapping between the DisplayRegionDto API model and the IDisplayRegion domain interface.
 */
using Server.Domain.Models.Windows;
using Server.WebAPI.Interface.Models;

namespace Server.WebAPI.Translators
{
    public interface IDisplayRegionTranslator
    {
        IDisplayRegion FromDto(DisplayRegionDto dto);
        DisplayRegionDto ToDto(IDisplayRegion region);
    }
}
