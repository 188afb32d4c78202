/*
 * Translates Sqx sources, and their cropped child sources, between the data-side and server-side
 * models. Parent translation copies connection and encryption settings, and casts the transport
 * protocol between two enums of the same name. It builds defaults through the injected default
 * translator, then lets the source's own Jitter and Caching values fill only the default slots
 * left empty. Child translation either attaches the child to a parent definition found among
 * existing definitions, or records just the parent id. Reverse child translation reads the parent
 * id from the attached parent definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Models.Sources;
using Shared.Sources.Translators.Sources.Default;

namespace Shared.Sources.Translators.Sources
{
    internal class SqxSourceTranslator : ChildSourceTranslatorBase<SqxSource, SqxSourceDefinition, SqxChildSource, SqxChildSourceDefinition>
    {
        private readonly ISqxDefaultTranslator defaultTranslator;

        public SqxSourceTranslator(ISqxDefaultTranslator defaultTranslator)
        {
            this.defaultTranslator = defaultTranslator;
        }

        protected override SqxSourceDefinition TranslateSourceToDefinition(SqxSource source)
        {
            // A null WallId becomes Guid.Empty through GetValueOrDefault.
            var sourceDefinition = new SqxSourceDefinition(source.SourceId,
                                                    source.Name,
                                                    source.WallId.GetValueOrDefault())
            {
                Id        = source.Id,
                Uri       = source.Uri,
                OnDemandUri = source.OnDemandUri,
                IsReadOnly = source.IsReadOnly,
                Username  = source.UserName,
                Password  = source.Password,
                EncryptionKey = source.EncryptionKey,
                EncryptionMode = source.EncryptionMode,
                TransportProtocol = (Server.Domain.Enums.NetworkTransportProtocol)source.TransportProtocol
            };

            // The Jitter and Caching checks below read slots of these defaults, so this assignment
            // must come before them.
            sourceDefinition.Defaults = defaultTranslator.CreateSourceDefaults(source);

            // An existing Jitter default wins. For example, Jitter 200 with an empty Jitter slot
            // stores IntPropertyDefault(200), but a slot that already holds a value is left
            // unchanged.
            if (source.Jitter != null && sourceDefinition.Defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Jitter] == null)
            {
                sourceDefinition.Defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Jitter] = new Server.Domain.Models.Defaults.PropertyModel.IntPropertyDefault(source.Jitter.Value);
            }

            // Caching follows the same rule: the source value fills the slot only when the
            // defaults left it null.
            if (source.Caching != null && sourceDefinition.Defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Caching] == null)
            {
                sourceDefinition.Defaults.Defaults[Server.Domain.Models.Defaults.Enum.DefaultTypes.Caching] = new Server.Domain.Models.Defaults.PropertyModel.IntPropertyDefault(source.Caching.Value);
            }

            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(source, sourceDefinition);
            return sourceDefinition;
        }

        protected override SqxSource TranslateDefinitionToSource(SqxSourceDefinition sourceDefinition)
        {
            // Jitter and Caching are not restored on the source in this direction. Their values
            // travel only inside the defaults built below.
            var source = new SqxSource
            {
                Uri               = sourceDefinition.Uri,
                OnDemandUri   = sourceDefinition.OnDemandUri,
                IsReadOnly = sourceDefinition.IsReadOnly,
                UserName          = sourceDefinition.Username,
                Password          = sourceDefinition.Password,
                TransportProtocol = (Shared.Data.Enums.NetworkTransportProtocol)sourceDefinition.TransportProtocol,
                EncryptionKey = sourceDefinition.EncryptionKey,
                EncryptionMode = sourceDefinition.EncryptionMode,
                Jitter            = null,
                Caching           = null,
                Defaults = new Data.Models.Sources.Defaults.SourceDefaultsDb()
            };

            // The defaults come wholly from the default translator and replace the object set in
            // the initializer.
            source.Defaults = defaultTranslator.CreateSourceDefaultsDb(sourceDefinition);

            // Common fields are copied last. WallId is then set from MediaLocation, as
            // CopyDefinitionToSource decides.
            return SourceTranslatorHelper.CopyDefinitionToSource(sourceDefinition, source, sourceDefinition.WallId);
        }

        protected override SqxChildSourceDefinition TranslateChildSourceToDefinition(SqxChildSource childSource, IEnumerable<ISourceDefinition> existingSourceDefinitions)
        {
            // The parent is matched by SourceDefinitionId against the child's ParentSourceId. Only
            // SqxSourceDefinition entries are considered, and the first match wins.
            var parentSourceDefinition = existingSourceDefinitions
                                         .OfType<SqxSourceDefinition>()
                                         .FirstOrDefault(s => s.SourceDefinitionId == childSource.ParentSourceId);

            if (parentSourceDefinition == null)
            {
                // Returning null tells the translation service that the parent is missing; the
                // service then throws.
                return null;
            }

            var childSourceDefinition = new SqxChildSourceDefinition(parentSourceDefinition,
                                                             childSource.SourceId,
                                                             childSource.Name,
                                                             childSource.WallId.GetValueOrDefault())
                                        {
                                            Id   = childSource.Id,
                                            Crop = childSource.Crop,
                                            OriginalSourceSize = childSource.ParentOriginalSize
                                        };

            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(childSource, childSourceDefinition);

            // This changes the parent definition, so translating the same child twice appends it
            // twice.
            parentSourceDefinition.ChildSourceDefinitions.Add(childSourceDefinition);
            return childSourceDefinition;
        }

        protected override SqxChildSourceDefinition TranslateChildSourceToDefinitionWithoutParent(SqxChildSource childSource)
        {
            // This overload takes the parent id instead of a parent object, because no definitions
            // are available to search.
            var childSourceDefinition = new SqxChildSourceDefinition(childSource.ParentSourceId,
                                                             childSource.SourceId,
                                                             childSource.Name,
                                                             childSource.WallId.GetValueOrDefault())
                                        {
                                            Id   = childSource.Id,
                                            Crop = childSource.Crop,
                                            OriginalSourceSize = childSource.ParentOriginalSize
                                        };

            SourceTranslatorHelper.CopyTagsFromSourceToDefinition(childSource, childSourceDefinition);
            return childSourceDefinition;
        }

        protected override SqxChildSource TranslateChildDefinitionToSource(SqxChildSourceDefinition childSourceDefinition)
        {
            // The parent id is read from the attached ParentSourceDefinition object, not from a
            // stored id.
            var childSource = new SqxChildSource
                              {
                                  ParentSourceId     = childSourceDefinition.ParentSourceDefinition.SourceDefinitionId,
                                  Crop               = childSourceDefinition.Crop,
                                  ParentOriginalSize = childSourceDefinition.OriginalSourceSize
                              };

            return SourceTranslatorHelper.CopyDefinitionToSource(childSourceDefinition, childSource, childSourceDefinition.WallId);
        }
    }
}
