/*
 * Gives ColourPropertyDefault a settable WPF Color Default, which holds all channels zero
 * (transparent black) until it is assigned.
 */
using System.Windows.Media;

namespace Server.Domain.Models.Defaults.PropertyModel
{
    using Server.Domain.Models.Defaults.Interface;

    public partial class ColourPropertyDefault : IColourPropertyDefault
    {
        public Color Default { get; set; }
    }
}
