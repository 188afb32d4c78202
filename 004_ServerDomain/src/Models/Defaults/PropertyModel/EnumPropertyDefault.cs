using System;
using Newtonsoft.Json;
using Server.Domain.Models.Defaults.Interface;

namespace Server.Domain.Models.Defaults.PropertyModel
{
    /// <summary>
    ///     The property enum default.
    /// </summary>
    public partial class EnumPropertyDefault : IPropertyDefault
    {
        #region Constructors and Destructors

        [JsonConstructor]
        public EnumPropertyDefault()
        {
            // Nothing to do here...
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="EnumPropertyDefault" /> class.
        /// </summary>
        /// <param name="initialValue">
        ///     The initial value.
        /// </param>
        public EnumPropertyDefault(System.Enum initialValue)
        {
            this.DefaultValue = (int)System.Enum.Parse(initialValue.GetType(), initialValue.ToString());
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
