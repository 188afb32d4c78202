/*
 * Describes a font through settable name, local name, size, and DirectWrite stretch, style and
 * weight, plus a read-only VfxFontDesc view.
 */
using NativeAPIs.VfxManaged.Osd.Enums;
using NativeAPIs.VfxManaged.Osd.Structs;

namespace NativeAPIs.VfxEasy.Osd
{
    public interface IOsdFont
    {
        #region Properties (7)

        /// <summary>
        /// This is the only property with no setter; the other six can all be changed.
        /// </summary>
        VfxFontDesc Description { get; }
        string LocalName { get; set; }
        string Name { get; set; }
        int Size { get; set; }
        DWriteFontStretch Stretch { get; set; }
        DWriteFontStyle Style { get; set; }
        DWriteFontWeight Weight { get; set; }

        #endregion Properties
    }
}
