/*
 * Serializable message that names an existing source definition by id and gives it a new crop
 * rectangle, together with the source size that crop refers to.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
    using System;
    using System.Drawing;
    using System.Runtime.Serialization;
    using Definitions;

    [Serializable]
    public class UpdateCropSourceDefinition : IUpdateCropSourceDefinition
    {
        [DataMember]
        public Guid SourceDefinitionId { get; set; }

        [DataMember]
        public Rectangle CropRectangle { get; set; }

        [DataMember]
        public Size OriginalSourceSize { get; set; }
    }
}
