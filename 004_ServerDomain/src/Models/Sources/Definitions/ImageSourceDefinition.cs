/*
 * Image source definition reporting provider name ImageProvider, no deletion and no cropping. Both
 * constructors give it fresh SourceDefaultBase defaults, and the rest of its behaviour comes from
 * FileBasedSourceDefinitionBase.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;

    using Server.Domain.Models.Defaults.DefaultModel;
    using Server.Domain.Models.Sources.Definitions.Interfaces;

    public class ImageSourceDefinition : FileBasedSourceDefinitionBase, IImageSourceDefinition
    {
        /// <summary>
        /// ProviderName returns this constant, and EqualsIdentity compares on it.
        /// </summary>
        public const string Provider = "ImageProvider";

        public ImageSourceDefinition()
        {
            Defaults = new SourceDefaultBase();
        }

        public ImageSourceDefinition(Guid sourceId, string name, Guid wallId) : 
            base(sourceId, name, wallId)
        {
            Defaults = new SourceDefaultBase();
        }

        public override bool IsDeletable
        {
            get
            {
                return false;
            }
        }

        public override bool IsCroppable
        {
            get
            {
                return false;
            }
        }

        public override string ProviderName
        {
            get
            {
                return Provider;
            }
        }
    }
}
