/*
 * Maps ITag to TagDto and maps TagDto back to a concrete Tag.
 */
using Server.Domain.Models.Sources;
using Server.WebAPI.Interface.Models;

namespace Server.WebAPI.Translators
{
    public interface ITagTranslator
    {
        TagDto TranslateTagToTagDto(ITag tag);

        Tag TranslateTagDtoToTag(TagDto tagDto);
    }
}
