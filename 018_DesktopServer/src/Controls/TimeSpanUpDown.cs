/*
 * Spinner for TimeSpan values whose up and down buttons step the value by one second and clamp at
 * Minimum. An empty value is set to DefaultValue, or zero, instead of being stepped.
 */
using System;

using DateTimeType = System.Nullable<System.TimeSpan>;

namespace DesktopServer.Controls
{
    public class TimeSpanUpDown: Xceed.Wpf.Toolkit.TimeSpanUpDown
    {
        protected override void OnIncrement()
        {
            if (Value.HasValue)
            {
                UpdateTimeSpan(1);
            }
            else
            {
                Value = DefaultValue ?? TimeSpan.Zero;
            }
        }

        protected override void OnDecrement()
        {
            if (Value.HasValue)
            {
                UpdateTimeSpan(-1);
            }
            else
            {
                Value = DefaultValue ?? TimeSpan.Zero;
            }
        }

        private void UpdateTimeSpan(int value)
        {
            var val = Value.Value;
            // The step is in whole seconds: 1 adds 00:00:01 and -1 subtracts it.
            val = val.Add(new TimeSpan(0, 0, 0, value, 0));
            // E.g. with Minimum 00:00:00 and Value 00:00:00, a decrement gives -00:00:01, which is
            // lower, so Value is set to Minimum.
            if (IsLowerThan(val, Minimum))
            {
                Value = Minimum;
            }
            else
            {
                Value = val;
            }
        }
    }
}
