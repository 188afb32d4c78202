namespace Server.Domain.Models.Defaults.Interface
{
    public interface IBoolPropertyDefault : IPropertyDefault
    {
    }
}
