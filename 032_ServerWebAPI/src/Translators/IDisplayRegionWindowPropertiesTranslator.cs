/*
 * Two-way mapping between display region window properties in the domain and their DTO form used
 * by the Web API.
 */
using Server.Domain.Models.Windows;
using Server.WebAPI.Interface.Models;

namespace Server.WebAPI.Translators
{
    public interface IDisplayRegionWindowPropertiesTranslator
    {
        IDisplayRegionWindowProperties FromDto(DisplayRegionWindowPropertiesDto dto);
        DisplayRegionWindowPropertiesDto ToDto(IDisplayRegionWindowProperties properties);
    }
}
