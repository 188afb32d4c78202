/*
 * Size source property; ToString uses System.Drawing formatting, e.g. {Width=1920, Height=1080}.
 */
using System.Drawing;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertySizeInfo : SourcePropertyInfo
    {
        public Size PropertyValue { get; set; }

        public Size DefaultValue { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}
