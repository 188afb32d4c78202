namespace Administration.Service.Wcf.Interface.Interface
{
    /// <summary>
    /// Starts and stops the local database service
    /// </summary>
    public interface IDatabaseControlService
    {
        bool StartDatabaseService();

        bool StopDatabaseService();
    }
}
