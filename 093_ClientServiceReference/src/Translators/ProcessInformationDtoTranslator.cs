/*
 * Copies a wall-server process description field by field into the domain ProcessInformation. The
 * application icon stays a Base64 string and is not decoded here. The file name, path, arguments
 * and window title all pass through unchanged.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class ProcessInformationDtoTranslator : IProcessInformationDtoTranslator
    {
        public ProcessInformation TranslateProcessInformationDtoToProcessInformation(ProcessInformationDto dto)
        {
            return new ProcessInformation
            {
                ApplicationIconBase64 = dto.ApplicationIconBase64,
                CommandLineArguments = dto.CommandLineArguments,
                Filename = dto.Filename,
                Filepath = dto.Filepath,
                WindowTitle = dto.WindowTitle
            };
        }
    }
}
