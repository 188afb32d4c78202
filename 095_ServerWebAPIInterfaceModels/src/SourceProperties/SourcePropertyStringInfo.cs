/*
 * String source property; ToString returns PropertyValue unchanged, so it returns null when no
 * value was set.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyStringInfo : SourcePropertyInfo
    {
        public string PropertyValue { get; set; }

        public string DefaultValue { get; set; }

        public override string ToString()
        {
            return PropertyValue;
        }
    }
}
