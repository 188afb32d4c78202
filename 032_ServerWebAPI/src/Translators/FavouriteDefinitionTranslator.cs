/*
 * Converts a favourite definition into its web DTO, exposing only the identifier and the name.
 */
namespace Server.WebAPI.Translators;

using global::Core.Utility;

using Domain.Models.Asset;

using Interface.Models.Asset;

/// <inheritdoc cref="IFavouriteDefinitionTranslator"/>
public class FavouriteDefinitionTranslator : IFavouriteDefinitionTranslator
{
    /// <inheritdoc />
    public FavouriteDefinitionDto TranslateDefinitionDto(IFavouriteDefinition definition)
    {
        // A null definition is checked before any member is read.
        ValueGuard.ThrowIfNull(definition, nameof(definition));

        // The domain DefinitionId becomes the DTO's Id.
        return new FavouriteDefinitionDto { Id = definition.DefinitionId, Name = definition.Name };
    }
}
