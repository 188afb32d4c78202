/*
 * XML model for an OEM document: each repeated Tag element deserializes into one TextElement in
 * the Tag list.
 */
using Core.Language.Interface.Language;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Core.Language
{
    [XmlRoot("OEM")]
    public sealed class OEM
    {
        public OEM()
        {
            Tag = new List<TextElement>();
        }

        [XmlElement("Tag")]
        public List<TextElement> Tag { get; set; }
    }
}
