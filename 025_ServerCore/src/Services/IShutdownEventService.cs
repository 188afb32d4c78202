namespace Server.Core.Services
{
    public interface IShutdownEventService
    {
        void Initialise();
    }
}
