/*
 * Exposes the read-only path of the global source library.
 */
namespace Server.Domain.Models.GlobalConfig
{
    public interface IGlobalMediaConfig
    {
        string GlobalSourceLibraryPath { get; }
    }
}
