/*
 * An exception that carries a numeric process exit code alongside its message. Constructors take
 * either a raw int or an ExitCodes value, which is cast to its integer, and can optionally take an
 * inner exception.
 */
using System;
using Client.Cli.Enums;

namespace Client.Cli.Exceptions
{
    public class CommandException : Exception
    {
        public CommandException(int exitCode)
        {
            SetExitCode(exitCode);
        }

        public CommandException(int exitCode, string message) : base(message)
        {
            SetExitCode(exitCode);
        }

        /// <summary>
        /// The cast keeps the enum's underlying number, so callers can pass named codes such as
        /// SourceDoesNotExist.
        /// </summary>
        public CommandException(ExitCodes exitCode, string message) : base(message)
        {
            SetExitCode((int) exitCode);
        }

        public CommandException(int exitCode, string message, Exception inner) : base(message, inner)
        {
            SetExitCode(exitCode);
        }

        public CommandException(ExitCodes exitCode, string message, Exception inner) : base(message, inner)
        {
            SetExitCode((int) exitCode);
        }

        public int ExitCode { get; set; }

        private void SetExitCode(int exitCode)
        {
            ExitCode = exitCode;
        }
    }
}
