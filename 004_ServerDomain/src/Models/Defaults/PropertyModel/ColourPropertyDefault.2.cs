using System.Windows.Media;

namespace Server.Domain.Models.Defaults.PropertyModel
{
    using Server.Domain.Models.Defaults.Interface;

    public class ColourPropertyDefault : IColourPropertyDefault
    {
        public Color Default { get; set; }

        public ColourPropertyDefault(Color defaultValue)
        {
            this.Default = defaultValue;
        }
    }
}
