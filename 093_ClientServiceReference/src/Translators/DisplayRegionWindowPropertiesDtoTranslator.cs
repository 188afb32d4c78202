/*
 * Maps display-region window properties between the domain interface and the wall-server DTO. Both
 * directions copy the same four fields: the two link flags, the command-line window number and the
 * linked aspect ratio.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class DisplayRegionWindowPropertiesDtoTranslator : IDisplayRegionWindowPropertiesDtoTranslator
    {
        public IDisplayRegionWindowProperties FromDto(DisplayRegionWindowPropertiesDto dto)
        {
            return new DisplayRegionWindowProperties
            {
                IsAspectRatioLinked = dto.IsAspectRatioLinked,
                IsDimensionsLinked = dto.IsDimensionsLinked,
                CommandLineWindowNumber = dto.CommandLineWindowNumber,
                DimensionsLinkedToAspectRatio = dto.DimensionsLinkedToAspectRatio
            };
        }

        /// <summary>
        /// This is the exact inverse of FromDto, so a round trip keeps all four values. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public DisplayRegionWindowPropertiesDto ToDto(IDisplayRegionWindowProperties properties)
        {
            return new DisplayRegionWindowPropertiesDto
            {
                IsAspectRatioLinked = properties.IsAspectRatioLinked,
                IsDimensionsLinked = properties.IsDimensionsLinked,
                CommandLineWindowNumber = properties.CommandLineWindowNumber,
                DimensionsLinkedToAspectRatio = properties.DimensionsLinkedToAspectRatio
            };
        }
    }
}
