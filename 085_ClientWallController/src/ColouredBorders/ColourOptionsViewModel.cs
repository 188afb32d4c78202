/*
 * Backs the border colour editor: two border colours and a flag for using carousel default
 * colours, loaded from a ColourBorderDto, plus the standard and recent colour lists shown by a
 * picker. User edits to BorderColor, BorderAltColor and UseCarouselDefaultsColours set IsDirty,
 * and Initialise clears it after loading the DTO. When the picker gains focus, blank entries in
 * the recent list are replaced by the current border colours, and every change to that list raises
 * the colour notifications again.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Client.Common;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Helpers;
using Xceed.Wpf.Toolkit;

namespace Client.WallController.ColouredBorders
{
    public class ColourOptionsViewModel : ViewModelBase, IColourOptionsViewModel
    {
        #region Constants and Fields

        private readonly IColourPickerHelper colourPickerHelper;

        private Color borderColor;
        private Color borderAltColor;
        private bool isDirty;
        private bool useCarouselDefaultsColours;
        private bool isCarousel;

        #endregion

        #region Constructors and Destructors

        public ColourOptionsViewModel(IColourPickerHelper colourPickerHelper)
        {
            this.colourPickerHelper = colourPickerHelper;
            ColourPickerFocusCommand = new RelayCommand(ColourPickerFocus);

            StandardColours = new System.Collections.ObjectModel.ObservableCollection<ColorItem>();
            RecentColours = new System.Collections.ObjectModel.ObservableCollection<ColorItem>();
            // Any add or remove on the recent list announces both colour properties again, so
            // bound pickers refresh against the updated list.
            RecentColours.CollectionChanged += RecentColoursOnCollectionChanged;
        }

        #endregion

        #region Public Properties

        public System.Collections.ObjectModel.ObservableCollection<ColorItem> StandardColours { get; private set; }
        public System.Collections.ObjectModel.ObservableCollection<ColorItem> RecentColours { get; private set; }
        public ICommand ColourPickerFocusCommand { get; }

        public Color BorderColor
        {
            get
            {
                return borderColor;
            }

            set
            {
                if (borderColor == value)
                {
                    return;
                }

                borderColor = value;
                IsDirty = true;
                OnPropertyChanged("BorderColor");
            }
        }

        public Color BorderAltColor
        {
            get
            {
                return borderAltColor;
            }

            set
            {
                if (borderAltColor == value)
                {
                    return;
                }

                borderAltColor = value;
                IsDirty = true;
                OnPropertyChanged("BorderAltColor");
            }
        }

        public bool UseCarouselDefaultsColours
        {
            get
            {
                return useCarouselDefaultsColours;
            }

            set
            {
                if (useCarouselDefaultsColours == value)
                {
                    return;
                }

                useCarouselDefaultsColours = value;
                IsDirty = true;
                OnPropertyChanged("UseCarouselDefaultsColours");
            }
        }

        /// <summary>
        /// Unlike the colour values, this setter leaves IsDirty untouched, so toggling it does not
        /// count as an unsaved edit.
        /// </summary>
        public bool IsCarousel
        {
            get
            {
                return isCarousel;
            }

            set
            {
                if (isCarousel == value)
                {
                    return;
                }

                isCarousel = value;
                OnPropertyChanged("IsCarousel");
            }
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }

            set
            {
                if (isDirty == value)
                {
                    return;
                }

                isDirty = value;
                OnPropertyChanged("IsDirty");
            }
        }

        #endregion

        #region Public Methods and Operators

        public void Initialise(ColourBorderDto dto, bool isCarouselWindow)
        {
            StandardColours.Clear();
            // Clearing first means repeated calls replace the palette instead of appending to it.
            foreach (var colorItem in this.colourPickerHelper.GetStandardColorItems(128))
            {
                StandardColours.Add(colorItem);
            }

            IsCarousel = isCarouselWindow;
            BorderColor = Color.FromArgb((byte)dto.BorderColour.A, (byte)dto.BorderColour.R, (byte)dto.BorderColour.G, (byte)dto.BorderColour.B);
            BorderAltColor = Color.FromArgb((byte)dto.BorderAltColour.A, (byte)dto.BorderAltColour.R, (byte)dto.BorderAltColour.G, (byte)dto.BorderAltColour.B);
            UseCarouselDefaultsColours = dto.UseCarouselDefaultColours;

            // The assignments above each set IsDirty through their setters, so resetting it last
            // makes a freshly loaded DTO report as unchanged.
            IsDirty = false;
        }

        #endregion

        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("BorderColor");
            OnPropertyChanged("BorderAltColor");
        }

        private void ColourPickerFocus()
        {
            // All is true for an empty list too, so nothing happens unless at least one recent
            // entry has no colour.
            if (RecentColours.All(x => x.Color != null))
            {
                return;
            }

            // The blanks are captured before any adds, so the removal loop below deletes only the
            // original placeholders and never the colours added here.
            var blankColorItems = RecentColours.Where(x => x.Color == null).ToList();
            // Example: with recent entries [red, blank], BorderColor blue and BorderAltColor red,
            // if the helper reports blue absent and red present, blue is added and the blank is
            // removed, giving [red, blue].
            if (blankColorItems.Any() && colourPickerHelper.ColourNotInRecentColor(RecentColours, BorderColor))
            {
                RecentColours.Add(new ColorItem(BorderColor, BorderColor.ToString()));
            }
            if (blankColorItems.Any() && colourPickerHelper.ColourNotInRecentColor(RecentColours, BorderAltColor))
            {
                RecentColours.Add(new ColorItem(BorderAltColor, BorderAltColor.ToString()));
            }

            foreach (var item in blankColorItems)
            {
                RecentColours.Remove(item);
            }
        }

    }
}
