/*
 * Rectangle source property; ToString uses System.Drawing formatting, e.g.
 * {X=0,Y=0,Width=1920,Height=1080}.
 */
using System.Drawing;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyRectangleInfo : SourcePropertyInfo
    {
        public Rectangle PropertyValue { get; set; }

        public Rectangle DefaultValue { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}
