/*
 * Data contract for a tag with name, description, id and coordinate strings, placed in a tree
 * through Parent and Children. It also links to source tags through SourceTags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    /// <summary>
    /// IsReference lets Parent, Children and SourceTags refer back to tags already written instead
    /// of repeating them endlessly.
    /// </summary>
    [DataContract(Name = "Tag", IsReference = true, Namespace = "http://schemas.datacontract.org/2004/07/Shared.Tagging.Models")]
    public class TagLegacy
    {
        #region Properties

        [DataMember]
        public virtual TagLegacy Parent { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string Description { get; set; }

        [DataMember]
        public virtual int TagId { get; protected set; }

        [DataMember]
        public virtual string Longitude { get; set; }

        [DataMember]
        public virtual string Latitude { get; set; }

        [DataMember]
        public virtual IList<TagLegacy> Children { get; set; }

        [DataMember]
        public virtual IList<SourceTagLegacy> SourceTags { get; set; }

        #endregion
    }
}
