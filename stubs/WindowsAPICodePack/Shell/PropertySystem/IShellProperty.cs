// Stand-in for the Windows API Code Pack (not served here): a shell property read without its type.
namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    public interface IShellProperty
    {
        object ValueAsObject { get; }
    }
}
