/*
 * Contract for running one network shell command from a single argument string.
 */
namespace Administration.Service.Wcf.Services
{
    public interface INetShCommandExecutor
    {
        void ExecuteNetShCommand(string commandArguments);
    }
}
