/*
 * Declares a single way to obtain the ConnectionInfo that ICliServiceProxy initialisers accept.
 */
namespace Client.Cli.Infrastructure
{
    public interface IConnectionInfoService
    {
        ConnectionInfo GetConnectionInfo();
    }
}
