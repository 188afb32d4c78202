/*
 * Declares the contract for an OSD font options view model. It holds bold, italic and underline
 * flags, plus size, colour and font name with lists of allowed sizes and fonts. It also exposes a
 * local OsdFontModel, a dirty flag and PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using Client.WallController.OSD.Model;
namespace Client.WallController.OSD
{
    public interface IOsdFontOptionViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        OsdFontModel LocalOsdFontModel { get; }
        bool IsBold { get; set; }
        bool IsItalic { get; set; }
        bool IsUnderlined { get; set; }
        int FontSize { get; set; }
        Color FontColour { get; set; }
        string FontName { get; set; }
        List<int> AllowedFontSizes { get; }
        List<string> AllowedFonts { get; }
        bool IsDirty { get; set; }
        /// <summary>
        /// Takes a font model together with the allowed font names.
        /// </summary>
        void UpdateOsdFontModel(OsdFontModel osdFontModel, List<string> allowedFonts);
    }
}
