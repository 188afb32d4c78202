/*
 * Scheduled source item that also satisfies IQuantSourceInfoLegacy. It adds a source window, a
 * source id and an icon string to the shared schedulable members.
 */
using System.Runtime.Serialization;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "QuantSchedulableSourceItem", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.DataModels.NoneBufferedSourceItems")]
    public class QuantSchedulableSourceItemLegacy : SchedulableSourceItemLegacy, IQuantSourceInfoLegacy
    {
        /// <summary>
        /// This has no DataMember, unlike the same property on QuantSourceInfoLegacy, so it is lost
        /// in a serialization round trip.
        /// </summary>
        public string WindowIconBase64 { get; set; }

        [DataMember]
        public IQuantSourceWindowLegacy SourceWindow { get; set; }

        [DataMember]
        public int SourceId { get; set; }
    }
}
