/*
 * Shared copying steps used by the concrete translators. The definition-to-source helpers fill the
 * common fields on a source the caller has already built, then return that same object so the call
 * can end a method. CopyTagsFromSourceToDefinition copies only tags in the other direction. Tags
 * are always rebuilt as new objects of the target side's Tag type, never shared between the two
 * models.
 */
using System;
using System.Linq;
using Server.Domain.Enums;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;

namespace Shared.Sources.Translators.Sources
{
    internal static class SourceTranslatorHelper
    {
        /// <summary>
        /// A null wall id gives LocalToServer. Any value, Guid.Empty included, gives Daltaza.
        /// </summary>
        public static MediaLocation GetMediaLocation(Guid? wallId)
        {
            return wallId == null ? MediaLocation.LocalToServer : MediaLocation.Daltaza;
        } 

        public static T CopyDefinitionToSource<T>(SourceDefinitionBase sourceDefinition,
                                                  T                    sourceBase,
                                                  Guid                 currentWallId)
            where T : SourceBase
        {
            sourceBase.Id = sourceDefinition.Id;
            sourceBase.LocationTag = sourceDefinition.LocationTag == null ? null : new Tag {Name = sourceDefinition.LocationTag.Name};
            sourceBase.Name        = sourceDefinition.Name;
            sourceBase.SourceId    = sourceDefinition.SourceDefinitionId;
            // Null Tags stay null on the source. The reverse helper below turns null Tags into an
            // empty list instead.
            sourceBase.Tags        = sourceDefinition.Tags?.Select(t => new Tag
            {
                Name = t.Name
            })
                              .ToList();
            // WallId is decided by MediaLocation, not by whether a wall id exists. For example, a
            // definition with MediaLocation LocalToServer yields a null WallId even when
            // currentWallId holds a value.
            sourceBase.WallId = sourceDefinition.MediaLocation != MediaLocation.Daltaza ? (Guid?)null : currentWallId;
            return sourceBase;
        }

        public static void CopyTagsFromSourceToDefinition(SourceBase              source, 
                                                          SourceDefinitionBase    sourceDefinition)
        {
            sourceDefinition.LocationTag = source.LocationTag != null ? new Server.Domain.Models.Sources.Tag(source.LocationTag.Name) : null;

            // A missing tag list becomes an empty list, so definitions never carry null Tags after
            // this call.
            sourceDefinition.Tags = source
                                        .Tags?.Select(t => new Server.Domain.Models.Sources.Tag(t.Name))
                                        .ToList<Server.Domain.Models.Sources.ITag>() 
                                    ?? new System.Collections.Generic.List<Server.Domain.Models.Sources.ITag>();
        }

        public static TSourceBase CopyFileBasedDefinitionToSource<TSourceDefinition, TSourceBase>(TSourceDefinition sourceDefinition,
                                                                     TSourceBase sourceBase,
                                                                     Guid currentWallId)
            where TSourceDefinition : FileBasedSourceDefinitionBase
            where TSourceBase : FileBasedSourceBase
        {
            var source = CopyDefinitionToSource(sourceDefinition, sourceBase, currentWallId);
            // Filepath must be non-null; its FullName is stored as the source's string path.
            source.Filepath = sourceDefinition.Filepath.FullName;
            return source;
        }
    }
}
