/*
 * Widens a TextBlock until its text fits within its MaxHeight. On each size change, an off-screen
 * copy with the same text and line settings is measured at growing widths, and the result becomes
 * the block's MaxWidth. Attach and detach add and remove the SizeChanged handler as a pair.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Client.Resources.Behaviors
{
    public class AutoExpandingTextBlockBehavior : Behavior<TextBlock>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.SizeChanged += AssociatedObject_SizeChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SizeChanged -= AssociatedObject_SizeChanged;
        }

        private void AssociatedObject_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            const int AutoExpandedWidth = 10;

            var singleLineTextBlock = new TextBlock
            { 
                Text = AssociatedObject.Text,
                LineStackingStrategy = AssociatedObject.LineStackingStrategy,
                LineHeight = AssociatedObject.LineHeight,
                TextTrimming = TextTrimming.None,
                TextWrapping = AssociatedObject.TextWrapping,
                Height = AssociatedObject.Height
            };

            // The search starts 10 below the current MaxWidth and grows by AutoExpandedWidth each
            // pass. The infinite starting height forces at least one measurement whenever
            // MaxHeight is finite.
            var tempAutoExpandedWidth = AssociatedObject.MaxWidth - 10.0;
            double singleLineDesiredHeight = double.PositiveInfinity;

            singleLineTextBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            var maxUsefulWidth = singleLineTextBlock.DesiredSize.Width;

            while (singleLineDesiredHeight > AssociatedObject.MaxHeight)
            {
                singleLineTextBlock.Measure(new Size(tempAutoExpandedWidth, double.PositiveInfinity));
                var measuredWidth = tempAutoExpandedWidth;
                tempAutoExpandedWidth += AutoExpandedWidth;
                singleLineDesiredHeight = singleLineTextBlock.DesiredSize.Height;

                // Beyond the width the text needs unwrapped, more width cannot lower the height,
                // so the search stops there.
                if (measuredWidth >= maxUsefulWidth)
                {
                    break;
                }
            }

            // The width is stepped after each measurement, so this is one step past the last width
            // tried. With MaxWidth 200, text 230 wide unwrapped, and the height fitting at 220,
            // the tries are 190 to 220 and MaxWidth becomes 230.
            AssociatedObject.MaxWidth = tempAutoExpandedWidth;
        }
    }
}
