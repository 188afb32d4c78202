/*
 * Maps one XML text entry, its ID attribute to ID and its inner text to Text.
 */
using System.Xml.Serialization;

namespace Core.Language.Interface.Language {
    public sealed class TextElement {
        [XmlAttribute("ID")]
        public string ID { get; set; }

        [XmlText]
        public string Text { get; set; }
    }
}
