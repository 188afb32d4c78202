/*
 * Builds a fixed palette of named colours for an Xceed WPF Toolkit colour picker. Every entry gets
 * the same caller-supplied alpha and a display name fetched through the injected translator. Each
 * call to GetStandardColours rebuilds the list, so the names come from the translator at the time
 * of the call.
 */
using System.Collections.Generic;
using Core.Language.Interface.Language;
using Xceed.Wpf.Toolkit;
using Color = System.Windows.Media.Color;

namespace DesktopServer.Models
{
    /// <summary>
    /// Gives colour picker controls a common list of standard colours in place of each control
    /// defining its own.
    /// </summary>
    public class ColourPickerHelper : IColourPickerHelper
    {
        /// <summary>
        /// The translator is held for later use; no colour or name work happens at construction.
        /// </summary>
        public ColourPickerHelper(ITranslate translate)
        {
            this.translate = translate;
        }

        /// <summary>
        /// Colours are listed in the order the picker shows them, and every call returns a new list
        /// that callers may change. Alpha is cast to a byte, so in the default unchecked context
        /// values outside 0–255 wrap: 300 becomes 44 and -1 becomes 255. Only the alpha channel
        /// varies; the RGB values are fixed per entry.
        /// </summary>
        public List<ColorItem> GetStandardColours(int alpha = 255)
        {
            // Each name lookup passes the "ColourAccents" section, a key and English text, so a
            // language change is picked up on the next call.
            return new List<ColorItem>
            {
                new ColorItem(Color.FromArgb((byte)alpha, 79, 128, 255), translate.Element("ColourAccents", "lightblue", "Light Blue")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 79, 79), translate.Element("ColourAccents", "lightred", "Light Red")),
                new ColorItem(Color.FromArgb((byte)alpha, 79, 255, 79), translate.Element("ColourAccents", "green", "Green")),
                new ColorItem(Color.FromArgb((byte)alpha, 79, 79, 255), translate.Element("ColourAccents", "mediumblue", "Medium Blue")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 79, 255), translate.Element("ColourAccents", "magenta", "Magenta")),
                new ColorItem(Color.FromArgb((byte)alpha, 0, 255, 255), translate.Element("ColourAccents", "cyan", "Cyan")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 255, 0), translate.Element("ColourAccents", "yellow", "Yellow")),
                new ColorItem(Color.FromArgb((byte)alpha, 186, 186, 186), translate.Element("ColourAccents", "lightgGray", "Light Gray")),
                new ColorItem(Color.FromArgb((byte)alpha, 0, 0, 0), translate.Element("ColourAccents", "black", "Black")),
                new ColorItem(Color.FromArgb((byte) alpha,255,102,0), translate.Element("ColourAccents", "orange", "Orange")),
                new ColorItem(Color.FromArgb((byte) alpha,0,84,0), translate.Element("ColourAccents", "darkgreen", "Dark Green")),
                new ColorItem(Color.FromArgb((byte) alpha,0,153,153), translate.Element("ColourAccents", "teal", "Teal")),
                new ColorItem(Color.FromArgb((byte) alpha,204,153,102), translate.Element("ColourAccents", "tan", "Tan")),
                new ColorItem(Color.FromArgb((byte) alpha,153,51,0), translate.Element("ColourAccents", "brown", "Brown")),
                new ColorItem(Color.FromArgb((byte) alpha,153,51,255), translate.Element("ColourAccents", "violet", "Violet")),
                new ColorItem(Color.FromArgb((byte) alpha,255,153,0), translate.Element("ColourAccents", "gold", "Gold")),
                new ColorItem(Color.FromArgb((byte) alpha,0,0,135), translate.Element("ColourAccents", "darkblue", "Dark Blue")),
                new ColorItem(Color.FromArgb((byte) alpha,255,153,204), translate.Element("ColourAccents", "pink", "Pink")),
                new ColorItem(Color.FromArgb((byte) alpha,153,153,255), translate.Element("ColourAccents", "lavender", "Lavender")),
                new ColorItem(Color.FromArgb((byte) alpha,153,0,0), translate.Element("ColourAccents", "brickred", "Brick Red")),
                new ColorItem(Color.FromArgb((byte) alpha,102,102,0), translate.Element("ColourAccents", "olive", "Olive")),
                new ColorItem(Color.FromArgb((byte) alpha,255,153,153), translate.Element("ColourAccents", "peach", "Peach")),
                new ColorItem(Color.FromArgb((byte) alpha,153,0,51), translate.Element("ColourAccents", "burgundy", "Burgundy")),
                new ColorItem(Color.FromArgb((byte) alpha,153,204,0), translate.Element("ColourAccents", "grassgreen", "Grass Green")),
                new ColorItem(Color.FromArgb((byte) alpha,153,102,0), translate.Element("ColourAccents", "ochre", "Ochre")),
                new ColorItem(Color.FromArgb((byte) alpha,102,0,102), translate.Element("ColourAccents", "purple", "Purple")),
                new ColorItem(Color.FromArgb((byte) alpha,128,128,128), translate.Element("ColourAccents", "gray", "Gray")),
                new ColorItem(Color.FromArgb((byte) alpha,255,255,255), translate.Element("ColourAccents", "white", "White")),
            };
        }

        /// <summary>
        /// Set once in the constructor and used only when GetStandardColours builds names.
        /// </summary>
        private readonly ITranslate translate;
    }
}
