/*
 * Converts tags to and from their DTO form; only the name is carried, so nothing else on a tag
 * survives a round trip.
 */
namespace Server.WebAPI.Translators;

using Domain.Models.Sources;

using Interface.Models;

/// <inheritdoc cref="ITagTranslator" />
public class TagTranslator : ITagTranslator
{
    /// <inheritdoc />
    public TagDto TranslateTagToTagDto(ITag tag)
    {
        return new TagDto
        {
            Name = tag.Name
        };
    }

    /// <inheritdoc />
    public Tag TranslateTagDtoToTag(TagDto tagDto)
    {
        return new Tag(tagDto.Name);
    }
}
