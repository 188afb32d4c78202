using Newtonsoft.Json;
using Shared.Data.Models.Sources.Defaults.Interface;
using System;

namespace Shared.Data.Models.Sources.Defaults.PropertyModel
{
    /// <summary>
    /// Class <c>EnumPropertyDefaultDb</c> Stores the default value (in the <c>EnumPropertyDefaultDb.DefaultValue</c> property)
    /// for a Property/Setting of type Enum.
    /// </summary>
    public class EnumPropertyDefaultDb : IPropertyDefaultDb
    {
        /// <summary>
        /// Property <c>DefaultValue</c> contains the default value.
        /// </summary>
        public int DefaultValue { get; set; }

        [JsonConstructor]
        public EnumPropertyDefaultDb() { }

        public EnumPropertyDefaultDb(System.Enum initialValue)
        {
            DefaultValue = (int)System.Enum.Parse(initialValue.GetType(), initialValue.ToString());
        }
    }
}
