// Stand-in for the Windows API Code Pack (not served here): a shell item named by its path,
// whose media properties are read with TagLibSharp.
namespace Microsoft.WindowsAPICodePack.Shell
{
    using System;

    public class ShellObject : IDisposable
    {
        private ShellObject(string parsingName)
        {
            this.ParsingName = parsingName;
            this.Properties = new ShellProperties(this);
        }

        internal string ParsingName { get; }

        public ShellProperties Properties { get; }

        public static ShellObject FromParsingName(string parsingName)
        {
            return new ShellObject(parsingName);
        }

        public void Dispose()
        {
        }
    }
}
