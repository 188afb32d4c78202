/*
 * Boolean source property; ToString gives the current value as "True" or "False".
 */
namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyBoolInfo : SourcePropertyInfo
    {
        public bool PropertyValue { get; set; }

        public bool DefaultValue { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}
