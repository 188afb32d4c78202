/*
 * Stores and reads a UrmState, keyed by server name and wall name.
 */
using SecurityInfrastructure;

namespace Security.Service
{
    public interface IUrmStatusOperations
    {
        void SetUrmState(string serverName, string wallName, UrmState state);

        UrmState GetUrmState(string serverName, string blueprintWallName);
    }
}
