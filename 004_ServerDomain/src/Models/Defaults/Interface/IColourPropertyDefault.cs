namespace Server.Domain.Models.Defaults.Interface
{
    public interface IColourPropertyDefault : IPropertyDefault
    {
    }
}
