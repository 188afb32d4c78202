/*
 * One selectable enum option, pairing a name with its int value.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyEnumItemDto
    {
        public string Name { get; set; }

        public int Value { get; set; }
    }
}
