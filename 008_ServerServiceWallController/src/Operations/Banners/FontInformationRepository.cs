/*
 * Builds, once, a list of installed system font families, each paired with a scaling factor. The
 * factor converts a point size into the pixel line height used by banners. Initialise fills the
 * list, and GetFontInformation looks a name up in it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Media;
using NLog;
using Server.Domain.Consts;
using Server.Domain.Models.Asset;
using Drawing = System.Drawing;
using Font = System.Drawing.Font;

namespace Server.Service.WallController.Operations.Banners
{
    public class FontInformationRepository : IFontInformationRepository
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

	    public FontInformationRepository()
	    {
            FontInformations = new List<FontInformation>();
	    }

        public List<FontInformation> FontInformations { get; }

        public void Initialise()
        {
            // The list is filled only once. If every font failed to load, the list stays empty and
            // the next call tries again.
            if (FontInformations.Any())
            {
                return;
            }

            // Families with family maps are skipped. The rest are taken by source name in
            // alphabetical order.
            foreach (var fontName in Fonts.SystemFontFamilies.Where(x => !x.FamilyMaps.Any()).Select(x => x.Source).OrderBy(x => x).ToList())
            {
                Font font;
                try
                {
                    // A 72-pixel regular font is created only to reach its family metrics. Names
                    // that GDI+ rejects with ArgumentException are logged and skipped.
                    font = new Font(fontName, 72, Drawing.FontStyle.Regular, Drawing.GraphicsUnit.Pixel);
                }
                catch (ArgumentException ex)
                {
                    Logger.Error("Failed to add " + fontName + " font to repository: " + ex.Message);
                    continue;
                }
                
                var family = font.FontFamily;
                var lineSpacing = family.GetLineSpacing(Drawing.FontStyle.Regular);
                var emHeight = family.GetEmHeight(Drawing.FontStyle.Regular);
                font.Dispose();

                // Factor = Dpi / 72 × line spacing / em height. For example, with a Dpi of 96,
                // line spacing 2355 and em height 2048, the factor is 1.333 × 1.15 ≈ 1.53.
                var fontScalingFactor = BannerConstants.Dpi / (double)72 * lineSpacing / emHeight;
                
                FontInformations.Add(new FontInformation
                {
	                FontName = fontName,
	                FontScalingFactor = fontScalingFactor
                });
            }
        }

        public FontInformation GetFontInformation(string fontName)
		{
			// The match ignores case. It returns null when the font is not in the list.
			return FontInformations.FirstOrDefault( x => string.Equals(x.FontName, fontName, StringComparison.InvariantCultureIgnoreCase) );
		}
	}
}
