using System;

namespace DisplayInfo
{
    /// <summary>
    /// Marks a property of an <see cref="IDisplay"/> feature interface as a display property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DisplayPropertyAttribute : Attribute
    {
        public DisplayPropertyAttribute()
        {
        }

        /// <summary>
        /// A numeric display property within the given range.
        /// </summary>
        public DisplayPropertyAttribute(float minimum, float maximum)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public float? Minimum { get; }

        public float? Maximum { get; }

        /// <summary>
        /// The name of the property that lists the values this property may take.
        /// </summary>
        public string ValueSource { get; set; }
    }
}
