using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.OSD.Model;
using Core.Language.Interface.Language;
using Core.Utility;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.OSD
{
    /// <summary>
    /// Font Tab Viewmodel
    /// </summary>
    public class OsdFontOptionViewModel : ViewModelBase, IOsdFontOptionViewModel
    {
        /// <summary>
        /// Font size index
        /// </summary>
        private int fontSizeSelected;

        /// <summary>
        /// Value indicating if the Font has been modified
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// Initializes a new instance of <see cref="OsdFontOptionViewModel"/>
        /// </summary>
        /// <param name="translate"></param>
        public OsdFontOptionViewModel(ITranslate translate)
        {
            RecentColours = new ObservableCollection<ColorItem>();
            RecentColours.CollectionChanged += RecentColoursOnCollectionChanged;
            ColourPickerFocusCommand = new RelayCommand(ColourPickerFocus);
            IsDirty = false;
            AllowedFontSizes = new List<int> { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
            StandardColours = new ObservableCollection<ColorItem>
            {
                new ColorItem(Color.FromRgb(79, 128, 255), translate.Element("ColourAccents", "lightblue", "Light Blue")),
                new ColorItem(Color.FromRgb(255, 79, 79), translate.Element("ColourAccents", "lightred", "Light Red")),
                new ColorItem(Color.FromRgb(79, 255, 79), translate.Element("ColourAccents", "green", "Green")),
                new ColorItem(Color.FromRgb(79, 79, 255), translate.Element("ColourAccents", "mediumblue", "Medium Blue")),
                new ColorItem(Color.FromRgb(255, 79, 255), translate.Element("ColourAccents", "magenta", "Magenta")),
                new ColorItem(Color.FromRgb(0, 255, 255), translate.Element("ColourAccents", "cyan", "Cyan")),
                new ColorItem(Color.FromRgb(255, 255, 0), translate.Element("ColourAccents", "yellow", "Yellow")),
                new ColorItem(Color.FromRgb(186, 186, 186), translate.Element("ColourAccents", "lightgGray", "Light Gray")),
                new ColorItem(Color.FromRgb(0, 0, 0), translate.Element("ColourAccents", "black", "Black")),
                new ColorItem(Color.FromRgb(255, 102, 0), translate.Element("ColourAccents", "orange", "Orange")),
                new ColorItem(Color.FromRgb(0, 84, 0), translate.Element("ColourAccents", "darkgreen", "Dark Green")),
                new ColorItem(Color.FromRgb(0, 153, 153), translate.Element("ColourAccents", "teal", "Teal")),
                new ColorItem(Color.FromRgb(204, 153, 102), translate.Element("ColourAccents", "tan", "Tan")),
                new ColorItem(Color.FromRgb(153, 51, 0), translate.Element("ColourAccents", "brown", "Brown")),
                new ColorItem(Color.FromRgb(153, 51, 255), translate.Element("ColourAccents", "violet", "Violet")),
                new ColorItem(Color.FromRgb(255, 153, 0), translate.Element("ColourAccents", "gold", "Gold")),
                new ColorItem(Color.FromRgb(0, 0, 135), translate.Element("ColourAccents", "darkblue", "Dark Blue")),
                new ColorItem(Color.FromRgb(255, 153, 204), translate.Element("ColourAccents", "pink", "Pink")),
                new ColorItem(Color.FromRgb(153, 153, 255), translate.Element("ColourAccents", "lavender", "Lavender")),
                new ColorItem(Color.FromRgb(153, 0, 0), translate.Element("ColourAccents", "brickred", "Brick Red")),
                new ColorItem(Color.FromRgb(102, 102, 0), translate.Element("ColourAccents", "olive", "Olive")),
                new ColorItem(Color.FromRgb(255, 153, 153), translate.Element("ColourAccents", "peach", "Peach")),
                new ColorItem(Color.FromRgb(153, 0, 51), translate.Element("ColourAccents", "burgundy", "Burgundy")),
                new ColorItem(Color.FromRgb(153, 204, 0), translate.Element("ColourAccents", "grassgreen", "Grass Green")),
                new ColorItem(Color.FromRgb(153, 102, 0), translate.Element("ColourAccents", "ochre", "Ochre")),
                new ColorItem(Color.FromRgb(102, 0, 102), translate.Element("ColourAccents", "purple", "Purple")),
                new ColorItem(Color.FromRgb(128, 128, 128), translate.Element("ColourAccents", "gray", "Gray")),
                new ColorItem(Color.FromRgb(255, 255, 255), translate.Element("ColourAccents", "white", "White"))
            };
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty
        {
            get => isDirty;
            set
            {
                if (isDirty == value) return;
                isDirty = value;
                OnPropertyChanged(nameof(IsDirty));
            }
        }

        /// <summary>
        /// Gets the colour picker focus command.
        /// </summary>
        public ICommand ColourPickerFocusCommand { get; }

        /// <summary>
        /// The local font model, specific to a Monitor
        /// </summary>
        public OsdFontModel LocalOsdFontModel { get; private set; }

        /// <summary>
        /// Gets or sets the value indicating whether the text should be Bold type
        /// </summary>
        public bool IsBold
        {
            get => LocalOsdFontModel?.IsBold ?? false;
            set
            {
                if (LocalOsdFontModel.IsBold == value) return;
                LocalOsdFontModel.IsBold = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the text should be Italic type
        /// </summary>
        public bool IsItalic
        {
            get => LocalOsdFontModel?.IsItalic ?? false;
            set
            {
                if (LocalOsdFontModel.IsItalic == value) return;
                LocalOsdFontModel.IsItalic = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the text should be Underlined
        /// </summary>
        public bool IsUnderlined
        {
            get => LocalOsdFontModel?.IsUnderlined ?? false;
            set
            {
                if (LocalOsdFontModel.IsUnderlined == value) return;
                LocalOsdFontModel.IsUnderlined = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the selected font size index
        /// </summary>
        public int FontSizeSelected
        {
            get => fontSizeSelected;
            set
            {
                if (fontSizeSelected == value) return;
                fontSizeSelected = value;
                FontSize = AllowedFontSizes[FontSizeSelected];
                OnPropertyChanged(nameof(FontSizeSelected));
            }
        }

        /// <summary>
        /// Gets or sets the font size of the text
        /// </summary>
        public int FontSize
        {
            get => LocalOsdFontModel?.FontSize ?? 12;
            set
            {
                if (LocalOsdFontModel.FontSize == value) return;
                LocalOsdFontModel.FontSize = value;
                IsDirty = true;
                fontSizeSelected = AllowedFontSizes.Any(x => x == value) ? AllowedFontSizes.IndexOf(value) : -1;
                OnPropertyChanged(nameof(FontSizeSelected));
                OnPropertyChanged(nameof(FontSize));
            }
        }

        /// <summary>
        /// Gets or sets the font colour
        /// </summary>
        public Color FontColour
        {
            get => LocalOsdFontModel?.FontColour ?? Color.FromArgb(0, 0, 0, 0);
            set
            {
                if (LocalOsdFontModel.FontColour == value) return;
                LocalOsdFontModel.FontColour = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets or sets the font being used
        /// </summary>
        public string FontName
        {
            get => LocalOsdFontModel?.FontName ?? string.Empty;
            set
            { 
                if (LocalOsdFontModel.FontName == value) return;
                LocalOsdFontModel.FontName = value;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Gets the allowed font sizes
        /// </summary>
        public List<int> AllowedFontSizes { get; }

        /// <summary>
        /// Gets the allowed fonts
        /// </summary>
        public List<string> AllowedFonts { get; private set; }

        /// <summary>
        /// Gets the standard colours
        /// </summary>
        public ObservableCollection<ColorItem> StandardColours { get; }

        /// <summary>
        /// Gets the recent colours.
        /// </summary>
        public ObservableCollection<ColorItem> RecentColours { get; }

        /// <summary>
        /// Stores the OsdFontValue for retrieval on Ok pressed.
        /// </summary>
        /// <param name="osdFontModel"></param>
        /// <param name="allowedFonts"></param>
        public void UpdateOsdFontModel(OsdFontModel osdFontModel, List<string> allowedFonts)
        {
            AllowedFonts = allowedFonts;
            LocalOsdFontModel = osdFontModel;

            if (LocalOsdFontModel.FontName == string.Empty || !AllowedFonts.Contains(LocalOsdFontModel.FontName))
            {
                // Prefer Consolas as default font
                var defaultFont = AllowedFonts.FirstOrDefault(x => x.Equals("Consolas", StringComparison.InvariantCultureIgnoreCase));
                LocalOsdFontModel.FontName = ValueGuard.IsNullOrEmpty(defaultFont) ? AllowedFonts.FirstOrDefault() : defaultFont;
            }

            fontSizeSelected = AllowedFontSizes.Any(x => x == FontSize) ? AllowedFontSizes.IndexOf(FontSize) : -1;
            RefreshUI();
            IsDirty = false;
        }

        /// <summary>
        /// Raises property change notifications for all bound properties.
        /// </summary>
        private void RefreshUI()
        {
            OnPropertyChanged(nameof(IsBold));
            OnPropertyChanged(nameof(IsItalic));
            OnPropertyChanged(nameof(IsUnderlined));
            OnPropertyChanged(nameof(FontSize));
            OnPropertyChanged(nameof(FontColour));
            OnPropertyChanged(nameof(FontName));
            OnPropertyChanged(nameof(AllowedFonts));
            OnPropertyChanged(nameof(AllowedFontSizes));
            OnPropertyChanged(nameof(FontSizeSelected));
        }
        
        /// <summary>
        /// Adds the currently selected color to the left-hand list of recently used colors.
        /// If the selected color is already in the list, it is not added again.
        /// </summary>
        private void ColourPickerFocus()
        {
            if (RecentColours.Any(x => !x.Color.HasValue))
            {
                var nulls = RecentColours.Where(x => !x.Color.HasValue).ToList();
                if (nulls.Any() && RecentColours.All(x => x.Color != FontColour))
                {
                    RecentColours.Add(new ColorItem(FontColour, FontColour.ToString()));
                }

                foreach(var c in nulls)
                    RecentColours.Remove(c);
            }
        }

        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(FontColour));
        }
    }
}
