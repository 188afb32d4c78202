/*
 * Edits the four border widths from a ColourBorderDto, with an optional linked mode in which all
 * four sides share one value. While linked, setting any side copies the value to every side
 * through LinkedDimension, which writes the backing fields directly and raises notifications for
 * all four. Every user edit sets IsDirty, and Initialise clears it after loading.
 */
using Client.Mvvm;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.WallController.ColouredBorders
{
    public class DimensionOptionsViewModel : ViewModelBase, IDimensionOptionsViewModel
    {
        private bool isDirty;
        private int leftBorderWidth;
        private int topBorderWidth;
        private int rightBorderWidth;
        private int bottomBorderWidth;
        private bool dimensionLinked;

        public int LeftBorderWidth
        {
            get
            {
                return leftBorderWidth;
            }

            set
            {
                if (leftBorderWidth == value)
                {
                    return;
                }

                leftBorderWidth = value;
                // Example: when linked with all sides at 3, setting LeftBorderWidth to 7 leaves
                // every side at 7 and notifies all four properties; because of the equality check
                // above, setting 3 again does nothing.
                if (DimensionLinked)
                {
                    LinkedDimension(value);
                }

                IsDirty = true;
                OnPropertyChanged("LeftBorderWidth");
            }
        }

        public int TopBorderWidth
        {
            get
            {
                return topBorderWidth;
            }

            set
            {
                if (topBorderWidth == value)
                {
                    return;
                }

                topBorderWidth = value;
                if (DimensionLinked)
                {
                    LinkedDimension(value);
                }

                IsDirty = true;
                OnPropertyChanged("TopBorderWidth");
            }
        }

        public int RightBorderWidth
        {
            get
            {
                return rightBorderWidth;
            }

            set
            {
                if (rightBorderWidth == value)
                {
                    return;
                }

                rightBorderWidth = value;
                if (DimensionLinked)
                {
                    LinkedDimension(value);
                }

                IsDirty = true;
                OnPropertyChanged("RightBorderWidth");
            }
        }

        public int BottomBorderWidth
        {
            get
            {
                return bottomBorderWidth;
            }

            set
            {
                if (bottomBorderWidth == value)
                {
                    return;
                }

                bottomBorderWidth = value;
                if (DimensionLinked)
                {
                    LinkedDimension(value);
                }

                IsDirty = true;
                OnPropertyChanged("BottomBorderWidth");
            }
        }

        public bool DimensionLinked
        {
            get
            {
                return dimensionLinked;
            }

            set
            {
                if (dimensionLinked == value)
                {
                    return;
                }

                // Turning the link on collapses all sides to the current top width before the flag
                // is stored; turning it off keeps the widths as they are.
                if (value)
                {
                    LinkedDimension(TopBorderWidth);
                }

                dimensionLinked = value;
                IsDirty = true;
                OnPropertyChanged("DimensionLinked");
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

        public void Initialise(ColourBorderDto dto)
        {
            // Unlinking first stops each of the four assignments below from overwriting the other
            // sides while the DTO values are loaded.
            DimensionLinked = false;
            TopBorderWidth = dto.TopBorderWidth;
            BottomBorderWidth = dto.BottomBorderWidth;
            RightBorderWidth = dto.RightBorderWidth;
            LeftBorderWidth = dto.LeftBorderWidth;
            // Applied last, so a linked DTO ends with every side equal to its top width: with top
            // 5, bottom 10 and linking on, every side loads as 5.
            DimensionLinked = dto.DimensionLinked;

            IsDirty = false;
        }
        
        /// <summary>
        /// Writes the fields rather than the properties, so it neither re-enters the side setters
        /// nor sets IsDirty; callers set IsDirty themselves.
        /// </summary>
        private void LinkedDimension(int value)
        {
            topBorderWidth = value;
            bottomBorderWidth = value;
            leftBorderWidth = value;
            rightBorderWidth = value;
            OnPropertyChanged("TopBorderWidth");
            OnPropertyChanged("BottomBorderWidth");
            OnPropertyChanged("LeftBorderWidth");
            OnPropertyChanged("RightBorderWidth");
        }
    }
}
