namespace Administration.Service.Wcf.Interface.Interface
{
    /// <summary>
    /// Hosts the administration service on its endpoint
    /// </summary>
    public interface IWallControlAdministrationServiceController
    {
        void LaunchService();

        void CloseService();
    }
}
