/*
 * Generic translator for URI-based sources whose two sides both have parameterless constructors.
 * It copies id, name, source id, URI, read-only flag and wall id to the definition, along with
 * tags. Subclasses call these base methods and then add their own type-specific fields.
 */
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;

namespace Shared.Sources.Translators.Sources
{
    internal abstract class UriSourceTranslator<TSource, TSourceDefinition> : SourceTranslatorBase<TSource, TSourceDefinition>
    where TSource : UriBasedSourceBase, new()
    where TSourceDefinition : UriBasedSourceDefinitionBase, new()
    {
        protected override TSourceDefinition TranslateSourceToDefinition(TSource source)
        {
            // A null WallId becomes Guid.Empty. On the way back, CopyDefinitionToSource decides
            // WallId from MediaLocation instead.
            var returnObject = new TSourceDefinition
                                   {
                                       Id                 = source.Id,
                                       Name               = source.Name,
                                       SourceDefinitionId = source.SourceId,
                                       Uri                = source.Uri,
                                       IsReadOnly         = source.IsReadOnly,
                                       WallId             = source.WallId.GetValueOrDefault()
                                   };

            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(source, returnObject);

            return returnObject;
        }

        protected override TSource TranslateDefinitionToSource(TSourceDefinition sourceDefinition)
        {
            var source = new TSource
                             {
                                 Uri = sourceDefinition.Uri,
                                 IsReadOnly = sourceDefinition.IsReadOnly
                             };

            // Id, name, source id, tags and wall id are filled by the helper, not by the
            // initializer above.
            return SourceTranslatorHelper.CopyDefinitionToSource(sourceDefinition, source, sourceDefinition.WallId);
        }
    }
}
