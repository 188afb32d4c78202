/*
 * An XmlTextWriter that writes every element start with no prefix and an empty namespace; the null
 * encoding means UTF-8.
 */
using System.IO;
using System.Xml;

namespace Core.Utility
{
    public class CustomXmlTextWriter : XmlTextWriter
    {
        public CustomXmlTextWriter(Stream stream) : base(stream, null)
        {
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            base.WriteStartElement(null, localName, string.Empty);
        }
    }
}
