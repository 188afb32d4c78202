/*
 * An exception carrying a property name and an integer minimum and maximum beside its message.
 * None are validated, so minimum could exceed maximum.
 */
namespace Core.Utility.Exceptions
{
    using System;

    public class SourcePropertyInvalidRangeException : Exception
    {
        public SourcePropertyInvalidRangeException(string message, string sourceProperty, int minimum, int maximum)
            : base(message)
        {
            this.SourceProperty = sourceProperty;
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public string SourceProperty { get; }

        public int Minimum { get; }

        public int Maximum { get; }
    }
}
