/*
 * Converts display region window properties between the wall server DTO and the domain interface:
 * FromDto maps inbound and ToDto maps outbound.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public interface IDisplayRegionWindowPropertiesDtoTranslator
    {
        IDisplayRegionWindowProperties FromDto(DisplayRegionWindowPropertiesDto dto);

        DisplayRegionWindowPropertiesDto ToDto(IDisplayRegionWindowProperties properties);
    }
}
