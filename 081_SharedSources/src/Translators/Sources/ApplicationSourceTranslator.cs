/*
 * Maps application sources, which carry a path, arguments, window title and icon, to and from
 * their definitions without the file-based base class or any defaults translator.
 */
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using SystemWrapper.IO;

namespace Shared.Sources.Translators.Sources
{
    internal class ApplicationSourceTranslator : SourceTranslatorBase<ApplicationSource, ApplicationSourceDefinition>, IApplicationSourceTranslator
    {
        protected override ApplicationSourceDefinition TranslateSourceToDefinition(ApplicationSource source)
        {
            // GetValueOrDefault turns a null WallId into 0, and the stored path string is wrapped
            // in a FileInfoWrap so the definition holds a file object instead of text.
            var result = new ApplicationSourceDefinition(source.SourceId, source.Name, source.WallId.GetValueOrDefault())
            {
                Id = source.Id, 
                ApplicationIconBase64 = source.ApplicationIconBase64,
                CommandLineArguments = source.CommandLineArguments,
                Filepath = new FileInfoWrap(source.Filepath),
                WindowTitle = source.WindowTitle
            };

            return result;
        }

        protected override ApplicationSource TranslateDefinitionToSource(ApplicationSourceDefinition sourceDefinition)
        {
            var source = new ApplicationSource
            {
                ApplicationIconBase64 = sourceDefinition.ApplicationIconBase64,
                CommandLineArguments = sourceDefinition.CommandLineArguments,
                Filepath = sourceDefinition.Filepath.FullName,
                WindowTitle = sourceDefinition.WindowTitle
            };

            // Only the application-specific fields are set above. The helper receives the
            // definition, the partly filled source and the wall id, and whatever it returns is the
            // result.
            return SourceTranslatorHelper.CopyDefinitionToSource(
                sourceDefinition, source, sourceDefinition.WallId);
        }
    }
}
