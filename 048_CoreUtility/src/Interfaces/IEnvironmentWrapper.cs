/*
 * Wraps environment queries: machine name, OS version, process bitness, special-folder paths, and
 * the first command-line argument.
 */
using System;

namespace Core.Utility.Interfaces
{
    public interface IEnvironmentWrapper
    {
        /// <summary>
        /// Although named like a method, this is a property that returns a SpecialFolder value,
        /// which GetFolderPath can turn into a path.
        /// </summary>
        Environment.SpecialFolder GetCommonApplicationData { get; }
        string MachineName { get; }
        OperatingSystem OSVersion { get; }
        bool Is64BitProcess { get; }
        string GetFolderPath(Environment.SpecialFolder specialFolder);
        string GetFirstCommandLineArgument();
    }
}
