/*
 * Describes a loaded module by name and file path, with an IsUnknown flag that callers can set as
 * well as read.
 */
namespace Core.Utility.Abstractions
{
    public interface IModuleAbstraction
    {
        string ModuleName { get; }
        string FilePath { get; }
        bool IsUnknown { get; set; }
    }
}
