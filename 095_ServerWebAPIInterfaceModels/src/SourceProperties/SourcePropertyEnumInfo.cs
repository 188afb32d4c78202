/*
 * Enum source property storing the selection as an int with a list of name-value options. ToString
 * gives the bare number, e.g. "2", not the option name.
 */
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyEnumInfo : SourcePropertyInfo
    {
        public List<EnumContainer> EnumList { get; set; }

        public int PropertyValue { get; set; }

        public string TypeName { get; set; }

        public int DefaultValue { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}
