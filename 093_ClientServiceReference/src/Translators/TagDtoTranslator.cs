/*
 * Converts tags between the domain and the wall-server DTO, carrying only the tag name. Both
 * methods check their argument with ValueGuard before using it.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;
using Core.Utility;

namespace Client.ServiceReference.Translators
{
    public class TagDtoTranslator : ITagDtoTranslator
    {
        /// <summary>
        /// The DTO has no location flag, so the caller supplies isLocationTag, which is false by
        /// default.
        /// </summary>
        public Tag TranslateTagDtoToTag(TagDto tagDto, bool isLocationTag = false)
        {
            ValueGuard.ThrowIfNull(tagDto, nameof(tagDto));
            return new Tag(tagDto.Name, isLocationTag);
        }

        /// <summary>
        /// Only Name is sent, so a tag's location flag is not kept in the DTO.
        /// </summary>
        public TagDto TranslateTagToTagDto(ITag tag)
        {
            ValueGuard.ThrowIfNull(tag, nameof(tag));
            return new TagDto { Name = tag.Name };
        }
    }
}
