/*
 * Keeps a font description in one backing field. The name, local name, weight, style, stretch and
 * size properties each read and write one field of it, and Description exposes the whole
 * description to the OSD backend.
 */
using NativeAPIs.VfxManaged.Osd.Enums;
using NativeAPIs.VfxManaged.Osd.Structs;

namespace NativeAPIs.VfxEasy.Osd
{
	public class OsdFont : IOsdFont
	{
        /// <summary>
        /// Written only through the property setters. Description returns this field to callers
        /// creating text formats.
        /// </summary>
        private VfxFontDesc fontDescription;

		/// <summary>
		/// Names start as empty strings.
		/// </summary>
		public OsdFont()
		{
		    Name = string.Empty;
            LocalName = string.Empty;
		}

        public VfxFontDesc Description => fontDescription;

	    public string Name
	    {
            get { return fontDescription.Name; }
            set
            {
                // Equal values skip the write. A differing value is stored as given, with no
                // validation, and the other setters follow the same pattern.
                if (fontDescription.Name == value) return;
                fontDescription.Name = value;
            }
        }

	    public string LocalName
	    {
            get { return fontDescription.LocalName; }
            set
            {
                if (fontDescription.LocalName == value) return;
                fontDescription.LocalName = value;
            }
        }

	    public DWriteFontWeight Weight
	    {
            get { return fontDescription.Weight; }
            set
            {
                if (fontDescription.Weight == value) return;
                fontDescription.Weight = value;
            }
        }

	    public DWriteFontStyle Style
	    {
            get { return fontDescription.Style; }
            set
            {
                if (fontDescription.Style == value) return;
                fontDescription.Style = value;
            }
        }

	    public DWriteFontStretch Stretch
	    {
            get { return fontDescription.Stretch; }
            set
            {
                if (fontDescription.Stretch == value) return;
                fontDescription.Stretch = value;
            }
        }

	    public int Size
	    {
            get { return fontDescription.Size; }
            set
            {
                if (fontDescription.Size == value) return;
                fontDescription.Size = value;
            }
        }
	}
}
