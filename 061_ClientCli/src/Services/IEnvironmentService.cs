/*
 * Declares a single Exit operation that takes an integer exit code.
 */
namespace Client.Cli.Services
{
    public interface IEnvironmentService
    {
        void Exit(int exitCode);
    }
}
