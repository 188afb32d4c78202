/*
 * Builds the per-key default set for PDF sources on top of SourceDefaultBase. The constructor
 * always adds the same six keys to Defaults. When isProviderDefault is true each key gets a typed
 * default value; otherwise each key gets null.
 */
using Server.Domain.Enums;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;

namespace Server.Domain.Models.Defaults.DefaultModel
{
    /// <summary>
    ///     The pdf source defaults.
    /// </summary>
    public class PdfSourceDefaults : SourceDefaultBase, ISourceDefaults
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PdfSourceDefaults" /> class.
        /// </summary>
        /// <param name="isProviderDefault">
        ///     The is provider default.
        /// </param>
        public PdfSourceDefaults(bool isProviderDefault = false)
        {
            // Zoom starts at 100, and both scroll offsets start at 0.
            this.Defaults.Add(DefaultTypes.Zoom, isProviderDefault ? new IntPropertyDefault(100) : null);
            this.Defaults.Add(DefaultTypes.HScroll, isProviderDefault ? new IntPropertyDefault(0) : null);
            this.Defaults.Add(DefaultTypes.VScroll, isProviderDefault ? new IntPropertyDefault(0) : null);
            // EnumPropertyDefault stores Fit's integer value in DefaultValue and the enum value
            // itself in Default.
            this.Defaults.Add(
                DefaultTypes.ScaleType,
                isProviderDefault ? new EnumPropertyDefault(PdfViewMode.Fit) : null);
            // Page numbering here starts at 1, not 0.
            this.Defaults.Add(DefaultTypes.PageNumber, isProviderDefault ? new IntPropertyDefault(1) : null);
            // The toolbar is off by default.
            this.Defaults.Add(
                DefaultTypes.ToolbarEnabled,
                isProviderDefault ? new BoolPropertyDefault(false) : null);
        }

        #endregion
    }
}
