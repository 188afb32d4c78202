/*
 * Data contract linking a provider and input to a list of tags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "SourceTag", IsReference = true, Namespace = "http://schemas.datacontract.org/2004/07/Shared.Tagging.Models")]
    public class SourceTagLegacy
    {
        #region Properties

        /// <summary>
        /// Protected set limits writes to this type, subclasses and the serializer. Virtual lets
        /// derived types override it.
        /// </summary>
        [DataMember]
        public virtual int SourceTagId { get; protected set; }

        [DataMember]
        public virtual IList<TagLegacy> Tags { get; set; }

        [DataMember]
        public virtual string ProviderName { get; set; }

        [DataMember]
        public virtual string Input { get; set; }

        #endregion
    }
}
