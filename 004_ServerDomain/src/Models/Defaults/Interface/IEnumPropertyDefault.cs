namespace Server.Domain.Models.Defaults.Interface
{
    public interface IEnumPropertyDefault : IPropertyDefault
    {
    }
}
