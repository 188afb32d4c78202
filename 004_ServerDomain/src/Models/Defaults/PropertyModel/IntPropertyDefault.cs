using Newtonsoft.Json;
using Server.Domain.Models.Defaults.Interface;

namespace Server.Domain.Models.Defaults.PropertyModel
{
    /// <summary>
    ///     The property int default.
    /// </summary>
    public partial class IntPropertyDefault : IPropertyDefault
    {
        #region Constructors and Destructors

        [JsonConstructor]
        public IntPropertyDefault()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="IntPropertyDefault" /> class.
        /// </summary>
        /// <param name="initialValue">
        ///     The initial value.
        /// </param>
        public IntPropertyDefault(int initialValue)
        {
            this.DefaultValue = initialValue;
            this.Default = initialValue;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the default value.
        /// </summary>
        public int DefaultValue { get; set; }

        #endregion
    }
}
