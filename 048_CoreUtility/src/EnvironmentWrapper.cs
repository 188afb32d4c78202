using System;
using Core.Utility.Interfaces;

namespace Core.Utility
{
    public class EnvironmentWrapper : IEnvironmentWrapper
    {
        public Environment.SpecialFolder GetCommonApplicationData => Environment.SpecialFolder.CommonApplicationData;

        public string MachineName => Environment.MachineName;

        public OperatingSystem OSVersion => Environment.OSVersion;

        public bool Is64BitProcess => Environment.Is64BitProcess;

        public string GetFolderPath(Environment.SpecialFolder specialFolder)
        {
            return Environment.GetFolderPath(specialFolder);
        }

        /// <summary>
        /// The first command line argument is the path of the running executable.
        /// </summary>
        public string GetFirstCommandLineArgument()
        {
            return Environment.GetCommandLineArgs()[0];
        }
    }
}
