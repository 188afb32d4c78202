/*
 * Lets a Thumb resize a Popup. Each drag delta is added to the popup's Width and Height, and each
 * result is clamped between MinSize and MaxSize.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Client.Resources.Behaviors
{
    public class PopupResizeBehaviors : Behavior<Thumb>
    {
        private const int MaxSize = 1000;
        private const int MinSize = 400;

        public static readonly DependencyProperty PopupObjectProperty
            = DependencyProperty.RegisterAttached("PopupObject",
            typeof(Popup), typeof(PopupResizeBehaviors), new UIPropertyMetadata(null));

        /// <summary>
        /// Must be set before the first drag, because the DragDelta handler dereferences it without
        /// a check.
        /// </summary>
        public Popup PopupObject
        {
            get => (Popup) GetValue(PopupObjectProperty);

            set => SetValue(PopupObjectProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.DragDelta += (s, e) =>
            {
                // Example: a width of 950 dragged right by 80 gives 1030, which is clamped to
                // 1000. A width of 420 dragged left by 50 gives 370, which is raised to 400.
                PopupObject.Width = System.Math.Min(MaxSize, System.Math.Max(PopupObject.Width + e.HorizontalChange, MinSize));
                PopupObject.Height = System.Math.Min(MaxSize, System.Math.Max(PopupObject.Height + e.VerticalChange, MinSize));
            };
        }
    }
}
