// Stand-in for the Xceed.Wpf.Toolkit package (not served here): the time-span box as a plain text
// box whose Value is the time span typed in it, or null when it holds none; stepping up or down
// with the arrow keys calls OnIncrement / OnDecrement.
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    public class TimeSpanUpDown : TextBox
    {
        public TimeSpan? Value
        {
            get { return TimeSpan.TryParse(this.Text, out var value) ? value : (TimeSpan?)null; }
            set { this.Text = value?.ToString(); }
        }

        public TimeSpan? DefaultValue { get; set; }

        public TimeSpan? Minimum { get; set; }

        public TimeSpan? Maximum { get; set; }

        protected virtual void OnIncrement()
        {
            this.Value = (this.Value ?? this.DefaultValue ?? TimeSpan.Zero).Add(TimeSpan.FromSeconds(1));
        }

        protected virtual void OnDecrement()
        {
            this.Value = (this.Value ?? this.DefaultValue ?? TimeSpan.Zero).Subtract(TimeSpan.FromSeconds(1));
        }

        protected virtual bool IsLowerThan(TimeSpan? value1, TimeSpan? value2)
        {
            return value1.HasValue && value2.HasValue && value1.Value < value2.Value;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up)
            {
                this.OnIncrement();
                e.Handled = true;
            }
            else if (e.Key == Key.Down)
            {
                this.OnDecrement();
                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);
        }
    }
}
