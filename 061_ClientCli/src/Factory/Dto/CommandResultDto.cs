/*
 * Carries a command's outcome: an exit code, a message, and whether the result should be echoed,
 * which defaults to off.
 */
namespace Client.Cli.Factory.Dto
{
    public class CommandResultDto
    {
        public CommandResultDto(int exitCode, string message, bool echo = false)
        {
            ExitCode = exitCode;
            Message = message;
            EchoResult = echo;
        }

        public string Message { get; set; }
        public int ExitCode { get; set; }
        public bool EchoResult { get; set; }
    }
}
