using Newtonsoft.Json;
using Server.Domain.Models.Defaults.Interface;

namespace Server.Domain.Models.Defaults.PropertyModel
{
    /// <summary>
    ///     The boolean property default.
    /// </summary>
    public partial class BoolPropertyDefault : IPropertyDefault
    {
        #region Constructors and Destructors

        [JsonConstructor]
        public BoolPropertyDefault()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="BoolPropertyDefault" /> class.
        /// </summary>
        /// <param name="initialValue">
        ///     The initial value.
        /// </param>
        public BoolPropertyDefault(bool initialValue)
        {
            this.DefaultValue = initialValue;
            this.Default = initialValue;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets a value indicating whether default value.
        /// </summary>
        public bool DefaultValue { get; set; }

        #endregion
    }
}
