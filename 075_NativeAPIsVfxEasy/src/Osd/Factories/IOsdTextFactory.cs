/*
 * Declares one factory method that turns a string, a font, text and background colours, an
 * alignment and layout options into an IOsdText overlay.
 */
using NativeAPIs.VfxEasy.Common;
using Server.Domain.Enums;
using System.Drawing;

namespace NativeAPIs.VfxEasy.Osd.Factories
{
    public interface IOsdTextFactory
    {
        #region Methods (1)

        /// <summary>
        /// The margin parameter is optional and falls back to default(Rectangle) when the caller
        /// leaves it out.
        /// </summary>
        IOsdText CreateOsdText(string text, IOsdFont font, IVfxColour textColour, IVfxColour backgroundColour, AlignmentArea alignment, Size scalingReferenceSize, bool enabledWordWrap, bool enabledUnderline, Rectangle margin = default(Rectangle));

        #endregion Methods
    }
}
