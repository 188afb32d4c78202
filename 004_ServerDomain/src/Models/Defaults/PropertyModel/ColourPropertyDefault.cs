using System.Windows.Media;
using Newtonsoft.Json;
using Server.Domain.Models.Defaults.Interface;

namespace Server.Domain.Models.Defaults.PropertyModel
{
    /// <summary>
    /// The property colour default.
    /// </summary>
    public partial class ColourPropertyDefault : IPropertyDefault
    {
        [JsonConstructor]
        public ColourPropertyDefault()
        {
            // Nothing to do here....
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColourPropertyDefault"/> class.
        /// </summary>
        /// <param name="initialValue">The initial value.</param>
        public ColourPropertyDefault(Color initialValue)
        {
            this.DefaultValue = initialValue;
            this.Default = initialValue;
        }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        public Color DefaultValue { get; set; }
    }
}
