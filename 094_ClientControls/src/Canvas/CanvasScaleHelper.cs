/*
 * Holds the sizes of resize grips, thumbs and text on a scaled canvas, along with the transforms a
 * view needs to undo or reapply the canvas scaling. SetupScaleFactors resets the sizes to fixed
 * pixel defaults, then searches upward from the given element for a Viewbox and reads the
 * ScaleTransform on that Viewbox's first visual child. Setting a grip or thumb size also sets its
 * margin to minus half the size, so an element of that size placed with that margin is spread
 * evenly about its anchor point.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Client.Mvvm;
using Core.Windows.Utility;

namespace Client.Controls.Canvas
{
    public class CanvasScaleHelper : ViewModelBase, ICanvasScaleHelper
    {
        private const double DefaultGripSizeInPixels = 10.0;
        private const double DefaultFontSize = 12;
        private const double DefaultResizeThumbSizeInPixels = 40;
        private GeneralTransform inverseTransform;
        private GeneralTransform originalInverseTransform;
        private double windowResizeGrip;
        private double windowResizeGripMargin;
        private double resizeThumbSize;
        private double resizeGripMargin;
        private double fontSize;

        public double FontSize
        {
            get => fontSize;
            set
            {
                fontSize = value;
                OnPropertyChanged();
            }
        }

        public double WindowResizeGrip
        {
            get => windowResizeGrip;
            set
            {
                windowResizeGrip = value;
                // For example, a grip of 10 gives a margin of -5.
                WindowResizeGripMargin = -value / 2.0;
                OnPropertyChanged();
            }
        }

        public double WindowResizeGripMargin
        {
            get => windowResizeGripMargin;
            set
            {
                windowResizeGripMargin = value;
                OnPropertyChanged();
            }
        }

        public double ResizeGripMargin
        {
            get => resizeGripMargin;
            set
            {
                resizeGripMargin = value;
                OnPropertyChanged();
            }
        }

        public double ResizeThumbSize
        {
            get => resizeThumbSize;
            set
            {
                resizeThumbSize = value;
                ResizeGripMargin = -value / 2.0;
                OnPropertyChanged();
            }
        }

        public GeneralTransform InverseTransform
        {
            get => inverseTransform;
            set
            {
                inverseTransform = value;
                OnPropertyChanged();
            }
        }

        public GeneralTransform OriginalInverseTransform
        {
            get => originalInverseTransform;
            set
            {
                originalInverseTransform = value;
                OnPropertyChanged();
            }
        }

        public void SetupScaleFactors(FrameworkElement scaledAdornerBorder)
        {
            FontSize = DefaultFontSize;
            WindowResizeGrip = DefaultGripSizeInPixels;
            // The thumb default of 40 sets ResizeGripMargin to -20 through the ResizeThumbSize
            // setter.
            ResizeThumbSize = DefaultResizeThumbSizeInPixels;

            var scaleTransform = GetScaleTransformFor(scaledAdornerBorder);

            // Without a Viewbox ancestor or a ScaleTransform on its container, the sizes are still
            // reset but both transforms keep whatever they held before.
            if (scaleTransform == null)
            {
                return;
            }

            InverseTransform = scaleTransform.Inverse;
            // Inverse is null when the scale cannot be inverted, and the null-conditional passes
            // that null on. For a Viewbox scale of 0.5, InverseTransform scales by 2 and
            // OriginalInverseTransform by 0.5 again.
            OriginalInverseTransform = scaleTransform.Inverse?.Inverse;
        }

        private ScaleTransform GetScaleTransformFor(FrameworkElement border)
        {
            return GetCanvasViewBoxContainer(border)?.Transform as ScaleTransform;
        }

        private ContainerVisual GetCanvasViewBoxContainer(FrameworkElement border)
        {
            if (!(border.TryFindParent<Viewbox>() is Viewbox viewBoxParent))
            {
                return null;
            }

            return System.Windows.Media.VisualTreeHelper.GetChild(viewBoxParent, 0) as ContainerVisual;
        }
    }
}
