using System.Collections.Generic;
using System.Xml.Serialization;

namespace Core.Language.Interface.Language {
    public sealed class LanguageApplication {
        public LanguageApplication() => Text = new List<TextElement>();

        /// <summary>
        ///     Gets or sets the element.
        /// </summary>
        /// <value>The element.</value>
        [XmlElement("Text")]
        public List<TextElement> Text { get; set; }
    }
}
