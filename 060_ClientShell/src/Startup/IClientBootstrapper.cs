/*
 * Starts the client, receiving the command-line arguments it was launched with.
 */
namespace Client.Shell.Startup
{
    public interface IClientBootstrapper
    {
        void Go(string[] args);
    }
}
