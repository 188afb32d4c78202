using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    /// <summary>
    ///     Provides a Point structure that can be used in NetDataContractSerializer.
    /// </summary>
    [DataContract(Name = "NordeviaPoint", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Internals")]
    public struct NordeviaPointLegacy
    {
        [DataMember]
        public double X { get; set; }

        [DataMember]
        public double Y { get; set; }
    }
}
