using Newtonsoft.Json;
using Shared.Data.Models.Sources.Defaults.Interface;
using System.Windows.Media;

namespace Shared.Data.Models.Sources.Defaults.PropertyModel
{
    /// <summary>
    /// Class <c>ColourPropertyDefaultDb</c> Stores the default value (in the <c>ColourPropertyDefaultDb.DefaultValue</c> property)
    /// for a Property/Setting of type Colour.
    /// </summary>
    public class ColourPropertyDefaultDb : IPropertyDefaultDb
    {
        /// <summary>
        /// Property <c>DefaultValue</c> contains the default value.
        /// </summary>
        public Color DefaultValue { get; set; }

        [JsonConstructor]
        public ColourPropertyDefaultDb() { }

        public ColourPropertyDefaultDb(Color initialValue)
        {
            DefaultValue = initialValue;
        }
    }
}
