using System.Collections.Generic;
using System.Xml.Serialization;

namespace Core.Language.Interface.Language {
    [XmlRoot("Translations")]
    public class LanguageTranslation {
        public LanguageTranslation() {
            Element = new List<LanguageElement>();
            Application = new LanguageApplication();
            Error = new List<LanguageError>();
        }

        /// <summary>
        ///     Gets or sets the name of the friendly.
        /// </summary>
        /// <value>The name of the friendly.</value>
        public string FriendlyName { get; set; }

        /// <summary>
        ///     Gets or sets the element.
        /// </summary>
        /// <value>The element.</value>
        [XmlElement("Element")]
        public List<LanguageElement> Element { get; set; }

        /// <summary>
        ///     Gets or sets the application.
        /// </summary>
        /// <value>The application.</value>
        [XmlElement("Application")]
        public LanguageApplication Application { get; set; }

        /// <summary>
        ///     Gets or sets the error.
        /// </summary>
        /// <value>The error.</value>
        [XmlElement("Error")]
        public List<LanguageError> Error { get; set; }
    }
}
