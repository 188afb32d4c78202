/*
 * Holds what is known about one process: the process object, its command-line arguments, file
 * path, window title, and its icon both as Base64 text and as an Icon.
 */
using System.Diagnostics;
using System.Drawing;
using Core.Utility.Services;
using Diagnostics.Logging;

namespace Core.Utility.Abstractions
{
    public interface IProcessInformation
    {
        IProcessAbstraction Process { get; set; }
        string CommandLineArguments { get; set; }
        string ApplicationIconBase64 { get; set; }
        /// <summary>
        /// ApplicationIcon and Filename are read-only, unlike ApplicationIconBase64 and Filepath,
        /// which can also be set.
        /// </summary>
        Icon ApplicationIcon { get; }
        string Filename { get; }
        string Filepath { get; set; }
        string WindowTitle { get; set; }
    }
}
