/*
 * Declares a single parameterless operation, PerformChange, that returns nothing.
 */
namespace Administration.Service
{
    public interface IChangeDirectoryPermissionsOnStart
    {
        void PerformChange();
    }
}
