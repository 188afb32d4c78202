using Newtonsoft.Json;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Data.Models.Sources.Defaults.PropertyModel
{
    /// <summary>
    /// Class <c>BoolPropertyDefaultDb</c> Stores the default value (in the <c>BoolPropertyDefaultDb.DefaultValue</c> property)
    /// for a Property/Setting of type <c>bool</c>.
    /// </summary>
    public class BoolPropertyDefaultDb : IPropertyDefaultDb
    {
        /// <summary>
        /// Property <c>DefaultValue</c> contains the default value.
        /// </summary>
        public bool DefaultValue { get; set; }

        [JsonConstructor]
        public BoolPropertyDefaultDb() { }

        public BoolPropertyDefaultDb(bool initialValue)
        {
            DefaultValue = initialValue;
        }
    }
}
