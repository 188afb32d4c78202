/*
 * Converts display-region window properties between the web DTO and the domain object in both
 * directions. Each direction copies the same four fields with no validation or defaults.
 */
namespace Server.WebAPI.Translators;

using Domain.Models.Windows;

using Interface.Models;

/// <inheritdoc cref="IDisplayRegionWindowPropertiesTranslator"/>
public class DisplayRegionWindowPropertiesTranslator : IDisplayRegionWindowPropertiesTranslator
{
    /// <inheritdoc />
    public IDisplayRegionWindowProperties FromDto(DisplayRegionWindowPropertiesDto dto)
    {
        // Any field added to either type must be added here and in ToDto. Otherwise it is silently
        // dropped in one direction.
        return new DisplayRegionWindowProperties
        {
            IsAspectRatioLinked = dto.IsAspectRatioLinked,
            IsDimensionsLinked = dto.IsDimensionsLinked,
            CommandLineWindowNumber = dto.CommandLineWindowNumber,
            DimensionsLinkedToAspectRatio = dto.DimensionsLinkedToAspectRatio
        };
    }

    /// <inheritdoc />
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
