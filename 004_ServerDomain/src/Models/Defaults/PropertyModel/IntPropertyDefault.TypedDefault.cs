/*
 * Gives IntPropertyDefault a settable int Default, which stays zero until it is assigned.
 */
namespace Server.Domain.Models.Defaults.PropertyModel
{
    using Server.Domain.Models.Defaults.Interface;

    public partial class IntPropertyDefault : IIntPropertyDefault
    {
        public int Default { get; set; }
    }
}
