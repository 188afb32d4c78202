/*
 * Holds the font and colour choices of a banner being edited, for binding to font and
 * colour-picker controls. ResetControl loads the values from an edit DTO and the list of allowed
 * fonts, picks a fallback font, and then clears the dirty flag that its own assignments raised.
 * Each colour, transparency and font setter marks the model dirty. When the picker gains focus,
 * the current background and font colours are put into the recent-colours list in place of blank
 * entries. Every change to that list re-announces both colour properties.
 */
using Client.Mvvm;
using System.Windows.Input;
using System.Windows.Media;
using Client.ServiceReference.WebAPI.WallServer;
using Xceed.Wpf.Toolkit;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Client.Mvvm.Commands;
using Client.WallController.Helpers;
using Core.Utility;

namespace Client.WallController.Asset.Flyout
{
    using System;
    using System.Collections.Generic;

    public class BannerFontViewModel : ViewModelBase, IBannerFontViewModel
    {
        private readonly IColourPickerHelper colourPickerHelper;
        private bool isDirty;
        private Color backgroundColour;
        private Color foregroundColour;
        private string fontName;
        private bool isBackgroundTransparent;

        public BannerFontViewModel(IColourPickerHelper colourPickerHelper)
        {
            this.colourPickerHelper = colourPickerHelper;

            RecentColours = new ObservableCollection<ColorItem>();
            RecentColours.CollectionChanged += RecentColoursOnCollectionChanged;
            ColourPickerFocusCommand = new RelayCommand(ColourPickerFocus);
            // The standard palette is built once here and is not rebuilt by ResetControl.
            StandardColours = new ObservableCollection<ColorItem>(colourPickerHelper.GetStandardColorItems(255));
            // The backing fields are written directly, so these start values do not mark the model
            // dirty.
            backgroundColour = Color.FromArgb(0, 0, 0, 0);
            foregroundColour = Color.FromArgb(0, 0, 0, 0);
        }

        public List<string> AllowedFonts { get; private set; }

        public ICommand ColourPickerFocusCommand { get; }

        public Color BackgroundColour
        {
            get => backgroundColour;

            set
            {
                if (backgroundColour == value)
                {
                    return;
                }

                backgroundColour = value;
                OnPropertyChanged();
                IsDirty = true;
            }
        }

        public bool IsBackgroundTransparent
        {
            get => isBackgroundTransparent;

            set
            {
                if (isBackgroundTransparent == value)
                {
                    return;
                }

                isBackgroundTransparent = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public Color FontColour
        {
            get => foregroundColour;

            set
            {
                if (foregroundColour == value)
                {
                    return;
                }

                foregroundColour = value;
                OnPropertyChanged();
                IsDirty = true;
            }
        }

        public string FontName
        {
            // A font name that was never set, or set to null, reads as an empty string.
            get => fontName ?? string.Empty;

            set
            {
                if (fontName == value)
                {
                    return;
                }

                fontName = value;
                OnPropertyChanged();
                IsDirty = true;
            }
        }

        public ObservableCollection<ColorItem> StandardColours { get; }

        public ObservableCollection<ColorItem> RecentColours { get; }

        public bool IsDirty
        {
            get => isDirty;

            set
            {
                if (isDirty == value)
                {
                    return;
                }

                isDirty = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each assignment goes through its setter and sets IsDirty, which is why the flag is
        /// cleared at the end. The fonts list must not be null, because FirstOrDefault is called on
        /// it.
        /// </summary>
        public void ResetControl(BannerDefinitionEditDto editDto, List<string> fonts)
        {
            BackgroundColour = Color.FromArgb((byte)editDto.BackgroundColour.A,
                (byte)editDto.BackgroundColour.R,
                (byte)editDto.BackgroundColour.G,
                (byte)editDto.BackgroundColour.B);
            IsBackgroundTransparent = editDto.IsBackgroundTransparent;
            FontColour = Color.FromArgb((byte)editDto.FontColour.A, (byte)editDto.FontColour.R, (byte)editDto.FontColour.G, (byte)editDto.FontColour.B);
            // AllowedFonts has a plain auto-property setter, so its change is raised by hand.
            AllowedFonts = fonts;
            OnPropertyChanged(nameof(AllowedFonts));

            // The match ignores case and returns the list's own entry. A saved name "arial"
            // against the list entry "Arial" therefore selects "Arial". A null saved name never
            // matches.
            var savedFont = AllowedFonts.FirstOrDefault(x => x.Equals(editDto.FontName, StringComparison.InvariantCultureIgnoreCase));
            if (editDto.FontName == string.Empty || savedFont == null)
            {
                var consolas = AllowedFonts.FirstOrDefault(x => x.Equals("Consolas", StringComparison.InvariantCultureIgnoreCase));
                // The fallback is Consolas if the list has it in any case, otherwise the first
                // allowed font. For an empty list that gives null, which FontName reads back as an
                // empty string.
                FontName = ValueGuard.IsNullOrEmpty(consolas) ? AllowedFonts.FirstOrDefault() : consolas;
            }
            else
            {
                FontName = savedFont;
            }

            IsDirty = false;
        }

        private void ColourPickerFocus()
        {
            // The method acts only while the recent list still holds entries with no colour.
            if (RecentColours.Any(x => x.Color == null))
            {
                // The blank entries are copied to a list first, so the removal loop below does not
                // enumerate RecentColours while removing from it.
                var blankColorItems = RecentColours.Where(x => x.Color == null).ToList();
                if (blankColorItems.Any() && colourPickerHelper.ColourNotInRecentColor(RecentColours, BackgroundColour))
                {
                    // Whether the colour is already present is decided by the helper, so a colour
                    // already in the list is not added twice.
                    RecentColours.Add(new ColorItem(BackgroundColour, BackgroundColour.ToString()));
                }

                if (blankColorItems.Any() && colourPickerHelper.ColourNotInRecentColor(RecentColours, FontColour))
                {
                    RecentColours.Add(new ColorItem(FontColour, FontColour.ToString()));
                }

                // The blank entries are removed only after the real colours have been added.
                foreach (var blankColorItem in blankColorItems)
                {
                    RecentColours.Remove(blankColorItem);
                }
            }
        }

        /// <summary>
        /// Each add or remove made by ColourPickerFocus raises this handler, which re-announces
        /// both colours so bound pickers refresh.
        /// </summary>
        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(BackgroundColour));
            OnPropertyChanged(nameof(FontColour));
        }
    }
}
