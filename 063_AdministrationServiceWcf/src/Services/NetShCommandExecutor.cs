namespace Administration.Service.Wcf.Services
{
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Handles logic to start a user instance netsh command
    /// </summary>
    public class NetShCommandExecutor : INetShCommandExecutor
    {
        /// <summary>
        /// Executes the Network Shell command with command arguments
        /// </summary>
        /// <param name="commandArguments">A string containing all netsh command arguments</param>
        public void ExecuteNetShCommand(string commandArguments)
        {
            var processStartInfo =
                new ProcessStartInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "netsh.exe"))
                {
                    Arguments = commandArguments,
                    UseShellExecute = true,
                };

            using (var process = Process.Start(processStartInfo))
            {
                process?.WaitForExit();
            }
        }
    }
}
