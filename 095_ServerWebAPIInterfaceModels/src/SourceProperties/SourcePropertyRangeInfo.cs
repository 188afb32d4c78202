/*
 * Range source property with Minimum, Maximum and a default; ToString gives the current value,
 * e.g. "50", with no bounds check.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyRangeInfo : SourcePropertyInfo
    {
        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int DefaultValue { get; set; }

        public int PropertyValue { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}
