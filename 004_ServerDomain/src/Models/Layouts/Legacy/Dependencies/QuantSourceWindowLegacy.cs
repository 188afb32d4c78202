/*
 * Data contract describing a source window: string and numeric ids, executable and file paths,
 * title, display names, an icon string and an unscaled area Rect. It is referenced from the Quant
 * source types through IQuantSourceWindowLegacy.
 */
using System.Runtime.Serialization;
using System.Windows;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "QuantSourceWindow", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.DataModels")]
    [KnownType(typeof(Rect))]
    public class QuantSourceWindowLegacy : IQuantSourceWindowLegacy
    {
        [DataMember]
        public string PwIdStr { get; set; }

        /// <summary>
        /// The setter is private and nothing in the class assigns it, so this value arrives only
        /// through deserialization. The same applies to the other private-set members below.
        /// </summary>
        [DataMember]
        public int ScDId { get; private set; }

        [DataMember]
        public int ScId { get; private set; }

        [DataMember]
        public int PreloadId { get; set; }

        [DataMember]
        public string FullExePath { get; private set; }

        [DataMember]
        public string FullFilePath { get; private set; }

        [DataMember]
        public string Title { get; private set; }

        /// <summary>
        /// The KnownType on the class covers Rect, the WPF struct used here, for the serializer.
        /// </summary>
        [DataMember]
        public Rect AreaUnscaled_rDuVmm { get; private set; }

        [DataMember]
        public string PrettyName { get; private set; }

        [DataMember]
        public string DesktopName { get; private set; }

        [DataMember]
        public string IconBase64 { get; private set; }

        [DataMember]
        public string SwIdStr { get; set; }
    }
}
