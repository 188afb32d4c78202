/*
 * Serializable request to crop an existing source. It names the parent by id and carries the crop
 * rectangle plus the parent size that rectangle was measured against.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
    using System;
    using System.Drawing;
    using System.Runtime.Serialization;
    using Core.Utility;
    using Definitions;

    [Serializable]
    public class CropSourceInitialiser : ICropSourceInitialiser
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Guid ParentSourceDefinitionId { get; set; }

        [DataMember]
        public Rectangle CropRectangle { get; set; }

        [DataMember]
        public Size ParentSourceSize { get; set; }

        /// <summary>
        /// For an RGB or SQX parent, builds a child of the matching kind with a fresh id, copying
        /// the crop rectangle and parent size; any other parent type yields null.
        /// ParentSourceDefinitionId is not read here, because the parent object is passed in
        /// directly.
        /// </summary>
        public ISourceDefinition ToSourceDefinition(Guid wallId, ISourceDefinition parent)
        {
            parent.ThrowIfNull(nameof(parent));

            if (parent is RgbSourceDefinition rgbSourceDefinition)
            {
                return new RgbChildSourceDefinition(rgbSourceDefinition, Guid.NewGuid(), Name, wallId)
                       {
                           Crop = CropRectangle,
                           OriginalSourceSize = ParentSourceSize
                       };
            }

            if (parent is SqxSourceDefinition sqxSourceDefinition)
            {
                return new SqxChildSourceDefinition(sqxSourceDefinition, Guid.NewGuid(), Name, wallId)
                {
                    Crop = CropRectangle,
                    OriginalSourceSize = ParentSourceSize
                };
            }

            return null;
        }
    }
}
