using Newtonsoft.Json;
using Shared.Data.Models.Sources.Defaults.Interface;

namespace Shared.Data.Models.Sources.Defaults.PropertyModel
{
    /// <summary>
    /// Class <c>IntPropertyDefaultDb</c> Stores the default value (in the <c>IntPropertyDefaultDb.DefaultValue</c> property)
    /// for a Property/Setting of type <c>int</c>.
    /// </summary>
    public class IntPropertyDefaultDb : IPropertyDefaultDb
    {
        /// <summary>
        /// Property <c>DefaultValue</c> contains the default value.
        /// </summary>
        public int DefaultValue { get; set; }

        [JsonConstructor]
        public IntPropertyDefaultDb() { }

        public IntPropertyDefaultDb(int initialValue)
        {
            DefaultValue = initialValue;
        }
    }
}
