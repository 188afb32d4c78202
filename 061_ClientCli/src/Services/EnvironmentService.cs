/*
 * Terminates the running process at once, reporting the given exit code.
 */
using System;

namespace Client.Cli.Services
{
    public class EnvironmentService : IEnvironmentService
    {
        public void Exit(int exitCode)
        {
            Environment.Exit(exitCode);
        }
    }
}
