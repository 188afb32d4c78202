namespace Server.Core.Services
{
    public interface ISingleInstanceMutexService
    {
        void VerifySingleInstance();

        void ReleaseMutex();
    }
}
