/*
 * Carries a range property's Minimum and Maximum with its default and current int values; nothing
 * here enforces the bounds.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyRangeDto
    {
        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int DefaultValue { get; set; }

        public int CurrentValue { get; set; }
    }
}
