/*
 * Flattens process information into a web DTO by copying its icon, arguments, file name, path and
 * window title one to one. Nothing is queried from a running process, and the input is not
 * null-checked.
 */
namespace Server.WebAPI.Translators;

using global::Core.Utility.Abstractions;

using Interface.Models;

/// <inheritdoc cref="IProcessInformationTranslator" />
public class ProcessInformationTranslator : IProcessInformationTranslator
{
    /// <inheritdoc />
    public ProcessInformationDto TranslateProcessInformationToDto(IProcessInformation processInformation)
    {
        // The icon stays in its Base64 text form; it is passed through, not decoded.
        return new ProcessInformationDto
        {
            ApplicationIconBase64 = processInformation.ApplicationIconBase64,
            CommandLineArguments = processInformation.CommandLineArguments,
            Filename = processInformation.Filename,
            Filepath = processInformation.Filepath,
            WindowTitle = processInformation.WindowTitle
        };
    }
}
