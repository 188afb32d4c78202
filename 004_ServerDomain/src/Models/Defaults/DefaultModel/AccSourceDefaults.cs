using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.PropertyModel;

namespace Server.Domain.Models.Defaults.DefaultModel
{
    /// <summary>
    ///     The acc source defaults.
    /// </summary>
    public class AccSourceDefaults : SourceDefaultBase
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="AccSourceDefaults" /> class.
        /// </summary>
        /// <param name="isProviderDefault">
        ///     The is provider default.
        /// </param>
        public AccSourceDefaults(bool isProviderDefault = false)
        {
            this.Defaults.Add(
                DefaultTypes.AspectRatio,
                isProviderDefault ? new BoolPropertyDefault(true) : null);
        }

        #endregion
    }
}
