/*
 * Wraps IXmlSerialization to turn layouts and layout windows into XML strings and back, for layout
 * documents and favourite windows.
 */
namespace Server.Data.Translators
{
    using Core.Utility;

    using global::Server.Domain.Models.Layouts;

    public class LayoutSerialisationService : ILayoutSerialisationService
    {
        private readonly IXmlSerialization xmlSerializer;

        public LayoutSerialisationService(IXmlSerialization xmlSerializer)
        {
            this.xmlSerializer = xmlSerializer;
        }

        /// <summary>
        /// Returns an empty string instead of throwing when TrySerialize reports failure.
        /// </summary>
        public string SerializeLayoutToXml(Layout layout)
        {
            if (this.xmlSerializer.TrySerialize(layout, out var xmlLayout))
            {
                return xmlLayout;
            }

            return string.Empty;
        }

        /// <summary>
        /// Null, empty or whitespace input returns null without calling the serializer. An empty
        /// string written after a failed serialisation therefore reads back as null, which callers
        /// treat as nothing stored.
        /// </summary>
        public Layout DeserializeLayoutFromXml(string layoutXml)
        {
            if (string.IsNullOrWhiteSpace(layoutXml))
            {
                return null;
            }

            return this.xmlSerializer.Deserialize<Layout>(layoutXml);
        }

        public string SerializeLayoutWindowToXml(LayoutWindow layout)
        {
            if (this.xmlSerializer.TrySerialize(layout, out var xmlLayoutWindow))
            {
                return xmlLayoutWindow;
            }

            return string.Empty;
        }

        public LayoutWindow DeserializeLayoutWindowFromXml(string layoutXml)
        {
            if (string.IsNullOrWhiteSpace(layoutXml))
            {
                return null;
            }

            return this.xmlSerializer.Deserialize<LayoutWindow>(layoutXml);
        }
    }
}
