/*
 * Source info carrying a window description and a Base64 icon string. It serializes both alongside
 * the SourceInfoLegacy members.
 */
using System.Drawing;
using System.Runtime.Serialization;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    /// <summary>
    /// SourceWindow is declared as an interface. The KnownType entries let the serializer accept
    /// QuantSourceWindowLegacy, and System.Drawing Size, in the stream.
    /// </summary>
    [DataContract (Name = "QuantSourceInfo", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.DataModels")]
    [KnownType(typeof(QuantSourceWindowLegacy))]
    [KnownType(typeof(Size))]
    public class QuantSourceInfoLegacy : SourceInfoLegacy, IQuantSourceInfoLegacy
    {
        [DataMember]
        public IQuantSourceWindowLegacy SourceWindow { get; set; }

        [DataMember]
        public string WindowIconBase64 { get; set; }
    }
}
