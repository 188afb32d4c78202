namespace Server.Core.Services
{
    public interface IQuantWebSocketService
    {
        void StartWebSocketServer();
    }
}
