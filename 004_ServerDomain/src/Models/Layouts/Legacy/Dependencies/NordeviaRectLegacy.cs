/*
 * Rectangle as position plus size, serializable both as a data contract and through XmlSerializer.
 * X and Y give the top-left corner; Width and Height extend right and down from it.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Xml.Serialization;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    /// <summary>
    ///     Provides a Rect structure that can be used in NetDataContractSerializer.
    /// </summary>
    [DataContract(Name = "NordeviaRect", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Internals")]
    public class NordeviaRectLegacy
    {
        /// <summary>
        /// DataMember covers data contract serialization, which writes elements. XmlAttribute makes
        /// XmlSerializer write the same value as an attribute named Width.
        /// </summary>
        [DataMember]
        [XmlAttribute("Width")]
        public double Width { get; set; }

        [DataMember]
        [XmlAttribute("Height")]
        public double Height { get; set; }

        [DataMember]
        [XmlAttribute("X")]
        public double X { get; set; }

        [DataMember]
        [XmlAttribute("Y")]
        public double Y { get; set; }
    }
}
