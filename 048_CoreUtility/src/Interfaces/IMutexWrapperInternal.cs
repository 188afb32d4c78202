/*
 * Opens an existing named mutex on the implementing object itself and returns nothing.
 */
namespace Core.Utility.Interfaces
{
    public interface IMutexWrapperInternal
    {
        void OpenExisting(string name);
    }
}
