/*
 * Provides the shared mapping for sources that point at a file: path, name, ids and wall id, plus
 * tags on the way to a definition.
 */
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using SystemWrapper.IO;

namespace Shared.Sources.Translators.Sources
{
    internal abstract class FileSourceTranslator<TSource, TSourceDefinition> 
            : SourceTranslatorBase<TSource, TSourceDefinition>
        where TSource : FileBasedSourceBase, new()
        where TSourceDefinition : FileBasedSourceDefinitionBase, new()
    {
        protected override TSourceDefinition TranslateSourceToDefinition(TSource source)
        {
            // The new() constraints let this build either side generically. A null WallId becomes
            // 0, and SourceId is stored as SourceDefinitionId.
            var result = new TSourceDefinition
            {
                Id = source.Id,
                Filepath = new FileInfoWrap(source.Filepath),
                Name = source.Name,
                SourceDefinitionId = source.SourceId,
                WallId = source.WallId.GetValueOrDefault()
            };

            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(source, result);

            return result;
        }

        protected override TSource TranslateDefinitionToSource(TSourceDefinition sourceDefinition)
        {
            // Only the path is set here, read back through the wrapper's FullName. The rest is
            // passed to the file-based helper together with the wall id.
            var source = new TSource
            {
                Filepath = sourceDefinition.Filepath.FullName
            };

            return SourceTranslatorHelper.CopyFileBasedDefinitionToSource<TSourceDefinition, TSource>(
                sourceDefinition, source, sourceDefinition.WallId);
        }
    }
}
