/*
 * Supplies the standard palette for a colour picker and checks whether a colour is already among
 * the recent colours. The palette is 28 named colours whose names are translated and whose alpha
 * channel is the caller's value; one list is built per alpha and cached for later calls. The
 * recent-colour check compares all four channels of each item's colour.
 */
using Client.WallController.ColouredBorders;
using Core.Language.Interface.Language;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.Helpers
{
    public class ColourPickerHelper : IColourPickerHelper
    {
        private readonly ITranslate translate;
        /// <summary>
        /// Cache of built palettes keyed by the alpha argument; each key holds the same list
        /// instance returned to every caller, so changes a caller makes to it are seen by later
        /// callers.
        /// </summary>
        private readonly Dictionary<int, List<ColorItem>> standardColourDictionary;

        public ColourPickerHelper(ITranslate translate)
        {
            this.translate = translate;

            standardColourDictionary = new Dictionary<int, List<ColorItem>>();
        }

        /// <summary>
        /// A cache hit returns the stored list without rebuilding or retranslating, so names
        /// reflect the translation in effect when that alpha was first requested.
        /// </summary>
        public List<ColorItem> GetStandardColorItems(int alpha)
        {
            if (standardColourDictionary.ContainsKey(alpha))
            {
                return standardColourDictionary[alpha];
            }
            
            // The int alpha is narrowed with a byte cast, which under the default unchecked
            // context wraps values outside 0 to 255, for example 300 becomes 44, yet the list is
            // cached under its own key 300.
            var colours = new List<ColorItem>
            {
                new ColorItem(Color.FromArgb((byte)alpha, 79, 128, 255), translate.Element("ColourAccents", "lightblue", "Light Blue")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 79, 79), translate.Element("ColourAccents", "lightred", "Light Red")),
                new ColorItem(Color.FromArgb((byte)alpha, 79, 255, 79), translate.Element("ColourAccents", "green", "Green")),
                new ColorItem(Color.FromArgb((byte)alpha, 79, 79, 255), translate.Element("ColourAccents", "mediumblue", "Medium Blue")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 79, 255), translate.Element("ColourAccents", "magenta", "Magenta")),
                new ColorItem(Color.FromArgb((byte)alpha, 0, 255, 255), translate.Element("ColourAccents", "cyan", "Cyan")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 255, 0), translate.Element("ColourAccents", "yellow", "Yellow")),
                new ColorItem(Color.FromArgb((byte)alpha, 186, 186, 186), translate.Element("ColourAccents", "lightgGray", "Light Gray")),
                new ColorItem(Color.FromArgb((byte)alpha, 000, 000, 000), translate.Element("ColourAccents", "black", "Black")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 102, 000), translate.Element("ColourAccents", "orange", "Orange")),
                new ColorItem(Color.FromArgb((byte)alpha, 000, 084, 000), translate.Element("ColourAccents", "darkgreen", "Dark Green")),
                new ColorItem(Color.FromArgb((byte)alpha, 000, 153, 153), translate.Element("ColourAccents", "teal", "Teal")),
                new ColorItem(Color.FromArgb((byte)alpha, 204, 153, 102), translate.Element("ColourAccents", "tan", "Tan")),
                new ColorItem(Color.FromArgb((byte)alpha, 153, 051, 000), translate.Element("ColourAccents", "brown", "Brown")),
                new ColorItem(Color.FromArgb((byte)alpha, 153, 051, 255), translate.Element("ColourAccents", "violet", "Violet")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 153, 000), translate.Element("ColourAccents", "gold", "Gold")),
                new ColorItem(Color.FromArgb((byte)alpha, 000, 000, 135), translate.Element("ColourAccents", "darkblue", "Dark Blue")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 153, 204), translate.Element("ColourAccents", "pink", "Pink")),
                new ColorItem(Color.FromArgb((byte)alpha, 153, 153, 255), translate.Element("ColourAccents", "lavender", "Lavender")),
                new ColorItem(Color.FromArgb((byte)alpha, 153, 000, 000), translate.Element("ColourAccents", "brickred", "Brick Red")),
                new ColorItem(Color.FromArgb((byte)alpha, 102, 102, 000), translate.Element("ColourAccents", "olive", "Olive")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 153, 153), translate.Element("ColourAccents", "peach", "Peach")),
                new ColorItem(Color.FromArgb((byte)alpha, 153, 000, 051), translate.Element("ColourAccents", "burgundy", "Burgundy")),
                new ColorItem(Color.FromArgb((byte)alpha, 153, 204, 000), translate.Element("ColourAccents", "grassgreen", "Grass Green")),
                new ColorItem(Color.FromArgb((byte)alpha, 153, 102, 000), translate.Element("ColourAccents", "ochre", "Ochre")),
                new ColorItem(Color.FromArgb((byte)alpha, 102, 000, 102), translate.Element("ColourAccents", "purple", "Purple")),
                new ColorItem(Color.FromArgb((byte)alpha, 128, 128, 128), translate.Element("ColourAccents", "gray", "Gray")),
                new ColorItem(Color.FromArgb((byte)alpha, 255, 255, 255), translate.Element("ColourAccents", "white", "White"))
            };

            // Stored after building so later calls with the same alpha reuse this list.
            standardColourDictionary.Add(alpha, colours);

            return colours;
        }

        /// <summary>
        /// Returns true when no recent item has the same A, R, G and B; items with no colour value
        /// are ignored and an empty collection gives true; for example a recent item A 128, R 79, G
        /// 128, B 255 does not match the same RGB at A 255, so that colour counts as not recent.
        /// </summary>
        public bool ColourNotInRecentColor(ObservableCollection<ColorItem> recentColours, Color colour)
        {
            return !recentColours.Any(x => x.Color.HasValue &&
                                           x.Color.Value.A == colour.A &&
                                           x.Color.Value.R == colour.R &&
                                           x.Color.Value.G == colour.G &&
                                           x.Color.Value.B == colour.B);
        }
    }
}
