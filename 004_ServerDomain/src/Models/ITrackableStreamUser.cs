namespace Server.Domain.Models
{
    public interface ITrackableStreamUser
    {
    }
}
