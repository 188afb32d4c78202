/*
 * Wraps locking on a shared object: a TryEnter bounded by milliseconds that reports success, a
 * blocking Enter, and Exit to release.
 */
namespace Core.Utility.Abstractions
{
    public interface IMonitorAbstraction
    {
        bool TryEnter(object synchronisationObject, int timeoutInMilliSeconds);
        void Enter(object synchronisationObject);
        void Exit(object synchronisationObject);
    }
}
