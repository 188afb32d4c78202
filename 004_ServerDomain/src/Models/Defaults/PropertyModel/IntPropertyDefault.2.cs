namespace Server.Domain.Models.Defaults.PropertyModel
{
    using Server.Domain.Models.Defaults.Interface;

    public class IntPropertyDefault : IIntPropertyDefault
    {
        public int Default { get; set; }

        public IntPropertyDefault(int defaultValue)
        {
            this.Default = defaultValue;
        }
    }
}
