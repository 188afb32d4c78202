/*
 * Gives BoolPropertyDefault a settable bool Default, which stays false until it is assigned.
 */
namespace Server.Domain.Models.Defaults.PropertyModel
{
    using Server.Domain.Models.Defaults.Interface;

    public partial class BoolPropertyDefault : IBoolPropertyDefault
    {
        public bool Default { get; set; }
    }
}
