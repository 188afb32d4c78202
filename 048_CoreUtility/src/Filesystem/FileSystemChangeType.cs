/*
 * Kinds of file-system change, each a distinct single bit (1, 2, 4, 8), although the enum has no
 * Flags attribute.
 */
namespace Core.Utility.Filesystem
{
    public enum FileSystemChangeType
    {
        Created = 1,
        Deleted = 2,
        Changed = 4,
        Renamed = 8
    }
}
