/*
 * Holds an editable crop rectangle for a source, with change notification and a dirty flag, and
 * checks moves and resizes against the source size and a minimum size. Initialise or
 * InitialiseEditMode must run first. Each picks the step sizes that coordinates snap to, records
 * the source size used by every bounds check, and sets the starting rectangle. ResizeMove applies
 * a new rectangle only after it passes those checks. IsWidthValid and IsHeightValid test one
 * dimension against the current position. ClearIsDirty resets the flag that the geometry,
 * minimum-size and name setters set when their value changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Client.Cropping.Exception;
using Client.Domain.Annotations;
using Client.Domain.Sources.Interfaces;
using Core.Language.Interface.Language;

namespace Client.Cropping.Models
{
    public class DesignModeCropping : INotifyPropertyChanged
    {
        private readonly ITranslate translate;
        private bool isDirty;
        private int x;

        private int y;

        private int height;

        private int width;

        private string cropName;

        /// <summary>
        /// Size of the source the crop lies within. It stays 0x0 until Initialise or
        /// InitialiseEditMode runs, so before then any rectangle with a positive width or height
        /// fails the ResizeMove bounds check, and any positive width or height fails IsWidthValid
        /// or IsHeightValid.
        /// </summary>
        private Size originalSize;

        private int minHeight;

        private int minWidth;

        private bool isAspectRatioLocked;

        private RatioModel currentRatioModel;

        /// <summary>
        /// The minimums go through their setters, and 20 differs from the default 0, so a new
        /// instance is already marked dirty.
        /// </summary>
        public DesignModeCropping(ITranslate translate)
        {
            this.translate = translate;
            MinWidth = 20;
            MinHeight = 20;

            IsAspectRatioLocked = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsDirty
        {
            get => isDirty;
            private set
            {
                if (value == isDirty) return;
                isDirty = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The geometry setters are private, so X, Y, Width and Height change only through
        /// ResizeMove and the initialise methods. Each real change sets IsDirty before raising its
        /// own notification.
        /// </summary>
        public int X
        {
            get => x;
            private set
            {
                if (value == x) return;
                x = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int Y
        {
            get => y;
            private set
            {
                if (value == y) return;
                y = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int Width
        {
            get => width;
            private set
            {
                if (value == width) return;
                width = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int Height
        {
            get => height;
            private set
            {
                if (value == height) return;
                height = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Grid that X and Width snap to: 1 for RGB sources and 4 for others. It stays 0 until an
        /// initialise method runs, and the coercion helpers take a remainder by it, which throws
        /// DivideByZeroException while it is 0.
        /// </summary>
        public int HorizontalStep { get; private set; }

        public int VerticalStep { get; private set; }

        /// <summary>
        /// This public setter marks the model dirty. The initialise methods write the field
        /// directly, so the default name raises no notification and does not set IsDirty.
        /// </summary>
        public string CropName
        {
            get => cropName;

            set
            {
                if (value == cropName) return;
                cropName = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int MinWidth
        {
            get => minWidth;

            private set
            {
                if (value == minWidth) return;
                minWidth = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        public int MinHeight
        {
            get => minHeight;

            private set
            {
                if (value == minHeight) return;
                minHeight = value;
                IsDirty = true;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Toggling the lock raises a notification but does not mark the model dirty.
        /// </summary>
        public bool IsAspectRatioLocked
        {
            get => isAspectRatioLocked;
            set
            {
                if (value == isAspectRatioLocked) return;
                isAspectRatioLocked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raises a notification on every assignment, even of the same instance, and never touches
        /// IsDirty.
        /// </summary>
        public RatioModel CurrentRatioModel
        {
            get => currentRatioModel;
            set
            {
                currentRatioModel = value;
                OnPropertyChanged();
            }
        }

        public void ClearIsDirty()
        {
            IsDirty = false;
        }

        public Rectangle GetCurrentCroppingRectangle()
        {
            return new Rectangle(X, Y, Width, Height);
        }

        /// <summary>
        /// The checks run in order (bounds, minimum size, no change), and the first failure throws
        /// before any property is assigned, so a rejected call leaves the rectangle as it was.
        /// Example: on a 1920x1080 source, X 1800 with Width 200 ends at 2000 and is rejected as
        /// out of bounds.
        /// </summary>
        public void ResizeMove(Rectangle newPosition, bool isAspectRatio, RatioModel ratioModel)
        {
            if (newPosition.X < 0 || newPosition.Y < 0 ||
                newPosition.X + newPosition.Width > originalSize.Width ||
                newPosition.Y + newPosition.Height > originalSize.Height)
            {
                throw new InvalidCroppingOperationException(translate.Element("CroppingControl", "0034", @"Cropping area falls outside of the source bounds."));
            }

            if (newPosition.Width < MinWidth || newPosition.Height < MinHeight)
            {
                throw new InvalidCroppingOperationException(translate.Element("CroppingControl", "0035", @"Cropping area to small, minimum allowed size {0}x{1}.", MinWidth, MinHeight));
            }

            // An identical rectangle is also rejected, with an empty message, so the caller gets
            // an exception rather than a silent no-op.
            if (X == newPosition.X &&
                Y == newPosition.Y &&
                Width == newPosition.Width &&
                Height == newPosition.Height)
            {
                throw new InvalidCroppingOperationException(string.Empty);
            }

            // Properties are assigned one at a time, and each raises its own notification. A
            // listener can therefore see the new X while Y, Width and Height still hold their old
            // values.
            X = newPosition.X;
            Y = newPosition.Y;
            Width = newPosition.Width;
            Height = newPosition.Height;
            IsAspectRatioLocked = isAspectRatio;
            CurrentRatioModel = ratioModel;
        }

        /// <summary>
        /// Passes when testWidth meets the minimum and, starting from the current X, stays inside
        /// the source. For example, X 1600 on a 1920-wide source allows at most 320. It reads the
        /// backing fields directly.
        /// </summary>
        public bool IsWidthValid(int testWidth)
        {
            if(testWidth < minWidth) { return false; }
            if (testWidth + x > originalSize.Width) { return false;}
            return true;
        }
        
        /// <summary>
        /// Same test as IsWidthValid, vertically: at least minHeight, and the current Y plus
        /// testHeight must not pass the source height.
        /// </summary>
        public bool IsHeightValid(int testHeight)
        {
            if (testHeight < minHeight) { return false; }
            if (testHeight + y > originalSize.Height) { return false; }
            return true;
        }

        /// <summary>
        /// The steps are set before the coercion calls below because those calls take remainders by
        /// them. The default crop covers the middle half. Example for a non-RGB 1366x768 source: X
        /// 341 snaps to 340, Y is 192, Width 683 snaps to 680, Height is 384.
        /// </summary>
        public void Initialise(Size originalSize, ISourceDefinition source)
        {
            if (source is IRgbSourceDefinition)
            {
                VerticalStep = 1;
                HorizontalStep = 1;
            }
            else
            {
                HorizontalStep = 4;
                VerticalStep = 2;
            }

            X = CoerceToHorizontalStepSize(originalSize.Width / 4);
            Y = CoerceToVerticalStepSize(originalSize.Height / 4);
            // When half the dimension is not above the minimum, the minimum is used instead and
            // then snapped. With step 4 and minimum 20, that stays 20.
            Width = CoerceToHorizontalStepSize((originalSize.Width / 2) > minWidth ? (originalSize.Width / 2) : minWidth);
            Height = CoerceToVerticalStepSize((originalSize.Height / 2) > minHeight ? (originalSize.Height / 2) : minHeight);

            cropName = source.Name + translate.Element("CroppingControl", "0014", @"_Crop");
            // Stored after the rectangle is set: the coercions do not use it, but ResizeMove and
            // the validity checks do.
            this.originalSize = originalSize;

            IsAspectRatioLocked = false;
        }

        /// <summary>
        /// Restores an existing crop for editing. The source must be an ICropSourceDefinition,
        /// otherwise ArgumentException is thrown. The step sizes come from the crop's parent
        /// source, not from the crop itself.
        /// </summary>
        public void InitialiseEditMode(Size parentSourceSize, ISourceDefinition source)
        {
            var cropSourceDefinition = source as ICropSourceDefinition;
            if (cropSourceDefinition is null) { throw new System.ArgumentException(nameof(source)); }


            if (cropSourceDefinition.ParentSource is IRgbSourceDefinition)
            {
                VerticalStep = 1;
                HorizontalStep = 1;
            }
            else
            {
                HorizontalStep = 4;
                VerticalStep = 2;
            }

            // Using different resolutions for RGB cutdowns can have unintended consequences. 
            // The source resolution is used for the cropping/splitting as displayed over the source in the wall, 
            // this has no effect on rendering in the layout as the input rect is scaled to the layout.
            // It is technically multiple source resolutions per parent which will break this approach.
            // RGB can change resolutions, this just requires rescaling.

            if (cropSourceDefinition.OriginalSourceSize == parentSourceSize)
            {
                // Only X goes through its setter here. y, width and height are written to their
                // backing fields, so those three raise no change notification and do not set
                // IsDirty.
                X = CoerceToHorizontalStepSize(cropSourceDefinition.CropRectangle.X);
                y = CoerceToVerticalStepSize(cropSourceDefinition.CropRectangle.Y);
                width = CoerceToHorizontalStepSize(cropSourceDefinition.CropRectangle.Width);
                height = CoerceToVerticalStepSize(cropSourceDefinition.CropRectangle.Height);
            }
            else
            {
                // Scale the cropping rectangle according to the difference in the two source resolutions.
                var scaleX = (double)parentSourceSize.Width / cropSourceDefinition.OriginalSourceSize.Width;
                // Example: a crop saved against a 1280-wide source and reopened on a 1920-wide
                // parent gives scaleX 1.5. X 101 becomes 151.5, the cast truncates it to 151, and
                // snapping with step 4 gives 148.
                X = CoerceToHorizontalStepSize((int)(cropSourceDefinition.CropRectangle.X * scaleX));
                width = CoerceToHorizontalStepSize((int)(cropSourceDefinition.CropRectangle.Width * scaleX));

                var scaleY = (double)parentSourceSize.Height / cropSourceDefinition.OriginalSourceSize.Height;
                y = CoerceToVerticalStepSize((int)(cropSourceDefinition.CropRectangle.Y * scaleY));
                height = CoerceToVerticalStepSize((int)(cropSourceDefinition.CropRectangle.Height * scaleY));
            }

            cropName = source.Name;
            // The parent's current size becomes the bounds for later checks, whatever size the
            // crop was saved against.
            originalSize = parentSourceSize;

            IsAspectRatioLocked = false;
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Subtracting the remainder snaps the value down to a multiple of the step, for example
        /// 683 becomes 680 with step 4. C# remainders take the sign of the dividend, so negative
        /// values move toward zero: -5 becomes -4.
        /// </summary>
        private int CoerceToHorizontalStepSize(int value)
        {
            var remainder = value % HorizontalStep;
            if (remainder != 0)
            {
                value -= remainder;
            }
            return value;
        }

        /// <summary>
        /// Same snapping as CoerceToHorizontalStepSize, using VerticalStep (1 for RGB, 2
        /// otherwise), so 385 becomes 384 with step 2.
        /// </summary>
        private int CoerceToVerticalStepSize(int value)
        {
            var remainder = value % VerticalStep;
            if (remainder != 0)
            {
                value -= remainder;
            }
            return value;
        }
    }
}
