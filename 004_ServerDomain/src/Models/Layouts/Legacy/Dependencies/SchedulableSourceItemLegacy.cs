/*
 * Base data contract for every scheduled source item type in this folder. It holds timing spans,
 * the provider, input, alias and owner, a location tag and tag list, a template cell name, an
 * open-source id and state flags. The subclasses add no members or a few; they change only the
 * contract name and namespace the item is written under.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "SchedulableSourceItem", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.DataModels")]
    public class SchedulableSourceItemLegacy : ISchedulableSourceItemLegacy
    {
        /// <summary>
        /// Four separate TimeSpan members are kept, and none is derived from another here.
        /// </summary>
        [DataMember]
        public TimeSpan StartTime { get; set; }

        [DataMember]
        public TimeSpan CalculatedStartTime { get; set; }

        [DataMember]
        public TimeSpan Duration { get; set; }

        [DataMember]
        public TimeSpan StartTimeOffset { get; set; }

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
        public TagLegacy Location { get; set; }

        [DataMember]
        public List<TagLegacy> Tags { get; set; }

        [DataMember]
        public string TemplateCellName { get; set; }

        [DataMember]
        public string OpenSourceId { get; set; }

        [DataMember]
        public bool IsInactive { get; set; }

        /// <summary>
        /// IsPinned, IsCroppingSupported and LocalSourceInfo have no DataMember, so they reset to
        /// defaults after deserialization. SourceInfoLegacy, by contrast, does serialize the first
        /// two.
        /// </summary>
        public bool IsPinned { get; set; }

        public bool IsCroppingSupported { get; set; }

        public ISourceInfoLegacy LocalSourceInfo { get; set; }
    }
}
