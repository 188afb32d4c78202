/*
 * Colour source property using System.Windows.Media.Color; ToString yields hex text such as
 * #FFFF0000 for opaque red.
 */
using System.Windows.Media;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyColourInfo : SourcePropertyInfo
    {
        public Color DefaultValue { get; set; }
        public Color PropertyValue { get; set; }
        public bool SupportsAlpha { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}
