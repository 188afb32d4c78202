namespace DesktopServer.Collaboration.Service.Interfaces
{
    public interface IWallCollaborationServiceController
    {
        void StartCollaborationService();

        void StopCollaborationService();
    }
}
