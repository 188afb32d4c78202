using System;
using System.ComponentModel;
using System.Globalization;

namespace DisplayInfo.Protocols.Implementations.LG
{
    /// <summary>
    /// Converts LG enum values to and from the two-digit hex data of the LG protocol;
    /// other strings, such as the OK / NG of an acknowledgement, are read by name.
    /// </summary>
    public class LGEnumConverter : EnumConverter
    {
        public LGEnumConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            int number;
            if (text != null && int.TryParse(text.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out number))
            {
                return Enum.ToObject(this.EnumType, number);
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && this.EnumType.IsInstanceOfType(value))
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString("X2", CultureInfo.InvariantCulture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
