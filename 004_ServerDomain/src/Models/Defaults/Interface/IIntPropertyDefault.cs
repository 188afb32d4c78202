namespace Server.Domain.Models.Defaults.Interface
{
    public interface IIntPropertyDefault : IPropertyDefault
    {
    }
}
