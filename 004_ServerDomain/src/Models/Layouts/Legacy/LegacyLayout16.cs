/*
 * Data contract with the same contract name and namespace as LegacyLayout10, but it describes the
 * wall by name and port instead of a screen topology. The two classes therefore read different
 * member sets of the same Layout element. Any elements this contract does not declare are kept in
 * ExtensionData.
 */
namespace Server.Domain.Models.Layouts.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Server.Domain.Models.Layouts.Legacy.Dependencies;
    using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

    [DataContract(Name = @"Layout", Namespace = @"http://schemas.datacontract.org/2004/07/Shared.Infrastructure.DataModels")]
    public class LegacyLayout16 : IExtensibleDataObject
    {
        [DataMember]
        public string Filename { get; set; }

        [DataMember]
        public bool AllowFileOverwrite { get; set; }

        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string WallName { get; set; }

        [DataMember]
        public string Port { get; set; }

        [DataMember]
        public List<IDisplayRegionLegacy> Windows { get; set; }

        [DataMember]
        public List<Guid> Applications { get; set; }

        [DataMember]
        public TemplateBlueprintLegacy WallTemplate { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
