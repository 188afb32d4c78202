// Stand-in for the Windows API Code Pack (not served here): the property store of a shell item,
// reduced to the media duration that its callers read.
namespace Microsoft.WindowsAPICodePack.Shell
{
    using Microsoft.WindowsAPICodePack.Shell.PropertySystem;

    public class ShellProperties
    {
        internal ShellProperties(ShellObject shellObject)
        {
            this.System = new SystemProperties(shellObject);
        }

        public SystemProperties System { get; }

        public class SystemProperties
        {
            internal SystemProperties(ShellObject shellObject)
            {
                this.Media = new MediaProperties(shellObject);
            }

            public MediaProperties Media { get; }
        }

        public class MediaProperties
        {
            private readonly ShellObject shellObject;

            internal MediaProperties(ShellObject shellObject)
            {
                this.shellObject = shellObject;
            }

            // The play time in 100 ns units, as the shell gives it.
            public ShellProperty<ulong?> Duration
            {
                get
                {
                    using (var file = TagLib.File.Create(this.shellObject.ParsingName))
                    {
                        return new ShellProperty<ulong?>((ulong)file.Properties.Duration.Ticks);
                    }
                }
            }
        }
    }
}
