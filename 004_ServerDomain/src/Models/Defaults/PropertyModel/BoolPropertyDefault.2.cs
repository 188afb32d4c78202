namespace Server.Domain.Models.Defaults.PropertyModel
{
    using Server.Domain.Models.Defaults.Interface;

    public class BoolPropertyDefault : IBoolPropertyDefault
    {
        public bool Default { get; set; }

        public BoolPropertyDefault(bool defaultValue)
        {
            this.Default = defaultValue;
        }
    }
}
