using System.Collections.Generic;
using System.Xml.Serialization;

namespace Core.Language.Interface.Language {
    public class LanguageElement {
        public LanguageElement() => Text = new List<TextElement>();

        /// <summary>
        ///     Gets or sets the context.
        /// </summary>
        /// <value>The context.</value>
        [XmlAttribute("name")]
        public string Context { get; set; }

        /// <summary>
        ///     Gets or sets the element.
        /// </summary>
        /// <value>The element.</value>
        [XmlElement("Text")]
        public List<TextElement> Text { get; set; }
    }
}
