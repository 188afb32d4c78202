// Stand-in for the Windows API Code Pack (not served here): a typed shell property value.
namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    public class ShellProperty<T> : IShellProperty
    {
        internal ShellProperty(T value)
        {
            this.ValueAsObject = value;
        }

        public object ValueAsObject { get; }
    }
}
