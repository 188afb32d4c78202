/*
 * Data contract for a source's descriptive state: provider, input, alias, owner, location and
 * tags, template cell name, open-source id and flags. It is the type behind the LocalSourceInfo
 * and QuantSourceInfoLegacy relations shown here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "SourceInfo", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.DataModels")]
    public class SourceInfoLegacy:IExtensibleDataObject, ISourceInfoLegacy
    {
        [DataMember]
        public bool IsReadOnly { get; set; }

        [DataMember]
        public Server.Domain.Enums.MediaLocation SourceMediaLocation { get; set; }

        [DataMember]
        public string ProviderName { get; set; }

        [DataMember]
        public string Alias { get; set; }

        [DataMember]
        public string Input { get; set; }

        [DataMember]
        public string Owner { get; set; }

        [DataMember]
        public bool IsInactive { get; set; }

        /// <summary>
        /// Unlike on SchedulableSourceItemLegacy, IsPinned and IsCroppingSupported are serialized
        /// here.
        /// </summary>
        [DataMember]
        public bool IsPinned { get; set; }

        [DataMember]
        public TagLegacy Location { get; set; }

        [DataMember]
        public List<TagLegacy> Tags { get; set; }

        [DataMember]
        public string TemplateCellName { get; set; }

        [DataMember]
        public string OpenSourceId { get; set; }

        [DataMember]
        public bool IsCroppingSupported { get; set; }

        /// <summary>
        /// IExtensibleDataObject makes the serializer keep unrecognised incoming members in
        /// ExtensionData. It writes them back on the next serialization, so extra data survives a
        /// round trip.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
