namespace Server.Data.Translators
{
    using Server.Domain.Models.Layouts;

    /// <summary>
    /// Translates Layouts to and from XML Serialised strings.
    /// </summary>
    public interface ILayoutSerialisationService
    {
        /// <summary>
        /// Serialize a layout to XML.
        /// </summary>
        /// <param name="layout">
        /// The layout.
        /// </param>
        /// <returns>
        /// The layout XML as a string.
        /// </returns>
        string SerializeLayoutToXml(Layout layout);

        Layout DeserializeLayoutFromXml(string layoutXml);

        string SerializeLayoutWindowToXml(LayoutWindow layout);

        LayoutWindow DeserializeLayoutWindowFromXml(string layoutXml);
    }
}
