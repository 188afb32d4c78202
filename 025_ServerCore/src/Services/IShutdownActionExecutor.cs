namespace Server.Core.Services
{
    public interface IShutdownActionExecutor
    {
        void ExecuteShutdownActions();
    }
}
