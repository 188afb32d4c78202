/*
 * Creates named mutex wrappers, with one overload reporting through newMutexCreated whether a new
 * mutex was made, or opens an existing one by name.
 */
namespace Core.Utility.Interfaces
{
    public interface IMutexWrapperFactory
    {
        IMutexWrapper Create(bool initiallyOwned, string name);
        IMutexWrapper Create(bool initiallyOwned, string name, out bool newMutexCreated);
        IMutexWrapper OpenExisting(string name);
    }
}
