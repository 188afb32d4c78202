using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public interface ITagDtoTranslator
    {
        /// <summary>
        /// Translates the DTO to a tag
        /// </summary>
        /// <param name="tagDto">The DTO to translate</param>
        /// <param name="isLocationTag">Flag to determine if the tag is a location tag</param>
        Tag TranslateTagDtoToTag(TagDto tagDto, bool isLocationTag = false);

        /// <summary>
        /// Translates the tag to a tag Dto
        /// </summary>
        /// <param name="tag">The tag to translate</param>
        /// <returns>translated tag</returns>
        TagDto TranslateTagToTagDto(ITag tag);
    }
}
