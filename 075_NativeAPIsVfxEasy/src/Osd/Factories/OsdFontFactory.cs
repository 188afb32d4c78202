/*
 * Builds OsdFont objects from a name, local name, size, style and bold flag. It translates these
 * into DirectWrite-style weight, style and stretch values.
 */
using NativeAPIs.VfxEasy.Osd.Enums;
using NativeAPIs.VfxManaged.Osd.Enums;

namespace NativeAPIs.VfxEasy.Osd.Factories
{
	public class OsdFontFactory : IOsdFontFactory
	{
        /// <summary>
        /// The bold flag chooses only between Bold and Normal weight, and stretch is always Normal.
        /// </summary>
        public IOsdFont CreateFont(string name, int size, OsdFontStyle osdFontStyle, bool isBold, string localName)
        {
            return new OsdFont
            {
                Name = name,
                LocalName = localName,
                Size = size,
                Weight = isBold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                Style = GetFontStyle(osdFontStyle),
                Stretch = DWriteFontStretch.Normal
            };
        }

        /// <summary>
        /// Italic and Oblique map directly. Normal and any other value give Normal.
        /// </summary>
        private static DWriteFontStyle GetFontStyle(OsdFontStyle style)
        {
            switch (style)
            {
                case OsdFontStyle.Italic:
                    return DWriteFontStyle.Italic;
                case OsdFontStyle.Oblique:
                    return DWriteFontStyle.Oblique;
                case OsdFontStyle.Normal:
                default:
                    return DWriteFontStyle.Normal;
            }
        }
    }
}
