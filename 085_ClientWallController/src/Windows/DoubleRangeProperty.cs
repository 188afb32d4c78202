/*
 * Holds a minimum, maximum and current double. The constructor stores them as given and does not
 * check that the value lies within the bounds.
 */
namespace Client.WallController.Windows
{
    public class DoubleRangeProperty
    {
        public DoubleRangeProperty(double minimum, double maximum, double value)
        {
            Minimum = minimum;
            Maximum = maximum;
            Value = value;
        }

        public double Maximum { get; set; }

        public double Minimum { get; set; }

        public double Value { get; set; }
    }
}
