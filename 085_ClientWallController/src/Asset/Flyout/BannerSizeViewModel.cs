/*
 * Holds the font size, margin and width of a banner being edited, and derives the default height
 * from them. FontSize and FontSizeSelected keep each other in step through positions in the
 * AllowedFontSizes list. ResetControl must run first, because that list is null until then and
 * both setters use it. A change to the font scalar, the font size or the margin recomputes the
 * height.
 */
using Client.Mvvm;
using Client.ServiceReference.WebAPI.WallServer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Client.WallController.Asset.Flyout
{
    public class BannerSizeViewModel : ViewModelBase, IBannerSizeViewModel
    {
        private int fontSizeSelected;
        private bool isDirty;
        private int fontSize;
        private int defaultWidth;
        private int defaultHeight;
        private int margin;
        private bool isEnabled;
        /// <summary>
        /// This is the multiplier applied to the font size when the height is computed. It is set
        /// by ResetControl and FontScalarUpdated.
        /// </summary>
        private double currentFontScalar;

        public List<int> AllowedFontSizes { get; private set; }

        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                {
                    return;
                }

                isEnabled = value;
                OnPropertyChanged();
            }
        }

        public int FontSizeSelected
        {
            get => fontSizeSelected;

            set
            {
                if (fontSizeSelected == value)
                {
                    return;
                }

                fontSizeSelected = value;
                // The value must be a valid index into AllowedFontSizes. The -1 used for sizes not
                // in the list would throw if it were assigned here.
                FontSize = AllowedFontSizes[FontSizeSelected];
                OnPropertyChanged();
            }
        }

        public int FontSize
        {
            get => fontSize;

            set
            {
                if (fontSize == value)
                {
                    return;
                }

                fontSize = value;
                IsDirty = true;
                // This writes the field to avoid re-entering the FontSizeSelected setter. A size
                // of 14 gives index 5, and a size of 13 gives -1.
                fontSizeSelected = AllowedFontSizes.Any(x => x == value) ? AllowedFontSizes.IndexOf(value) : -1;
                OnPropertyChanged(nameof(FontSizeSelected));
                OnPropertyChanged(nameof(FontSize));
                CalculateDefaultHeight();
            }
        }

        public int DefaultWidth
        {
            get => defaultWidth;

            set
            {
                if (defaultWidth == value)
                {
                    return;
                }

                defaultWidth = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int DefaultHeight
        {
            get => defaultHeight;

            // The setter is private because the height is only ever derived, by
            // CalculateDefaultHeight.
            private set
            {
                if (defaultHeight == value)
                {
                    return;
                }

                defaultHeight = value;
                OnPropertyChanged();
            }
        }

        public int Margin
        {
            get => margin;

            set
            {
                if (margin == value)
                {
                    return;
                }

                margin = value;
                IsDirty = true;
                CalculateDefaultHeight();
                OnPropertyChanged();
            }
        }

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
        /// Values are applied through the setters, which mark the model dirty, and the flag is
        /// cleared as the last step.
        /// </summary>
        public void ResetControl(BannerDefinitionEditDto editDto, double fontScalar, bool readOnly)
        {
            AllowedFontSizes = new List<int> { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };
            OnPropertyChanged(nameof(AllowedFontSizes));
            // The scalar is stored before FontSize, so any height computed by that setter already
            // uses the new scalar.
            currentFontScalar = fontScalar;
            FontSize = editDto.FontSize;
            Margin = editDto.Margin;
            // This explicit recalculation covers the case where font size and margin are both
            // unchanged and their setters returned early, but the scalar differs.
            CalculateDefaultHeight();
            DefaultWidth = editDto.DefaultWidth;
            IsEnabled = !readOnly;
            IsDirty = false;
        }

        public void FontScalarUpdated(double fontScalar)
        {
            currentFontScalar = fontScalar;
            CalculateDefaultHeight();
            // The property is raised again even though the setter raises it on a change, so
            // bindings refresh even when the rounded height stays the same.
            OnPropertyChanged(nameof(DefaultHeight));
        }

        /// <summary>
        /// For example, size 24, scalar 1.5 and margin 4 give 36 + 8 = 44. Math.Round rounds halves
        /// to even, so size 10 with scalar 1.25 gives 12, not 13.
        /// </summary>
        private void CalculateDefaultHeight()
        {
            // Font height (fontSize * scalar) + Margin (*2 for top and bottom)
            DefaultHeight = (int)Math.Round(fontSize * currentFontScalar) + (2 * Margin);
        }
    }
}
