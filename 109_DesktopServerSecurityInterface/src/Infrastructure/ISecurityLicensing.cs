namespace DesktopServer.Security.Interface.Infrastructure
{
    public interface ISecurityLicensing
    {
        bool ShouldSecurityServerBeStarted { get; }

        bool IsUrmEnabled();
    }
}
