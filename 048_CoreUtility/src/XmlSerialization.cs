/*
 * XML serialization helpers built on XmlSerializer. Serialize writes indented output without a
 * declaration or the default xsi and xsd namespace declarations, and then passes the text through
 * CorrectEncoding. The Deserialize overloads turn parse or content failures into null rather than
 * exceptions, and the Try methods build on them, reporting success through their bool result and
 * the out parameter.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using WallControlMessaging;

namespace Core.Utility
{
    public class XmlSerialization : IXmlSerialization
    {
        /// <summary>
        /// Each access creates a new, stateless instance.
        /// </summary>
        public static XmlSerialization Methods => new XmlSerialization();

        /// <summary>
        /// Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
        /// default xsi and xsd namespace declarations to the root element.
        /// </summary>
        private static XmlSerializerNamespaces RemoveNamespace => new XmlSerializerNamespaces(new[] { new XmlQualifiedName(string.Empty, string.Empty) });
        
        public string Serialize<T>(T value) where T : class, new()
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            var xmlserializer = new XmlSerializer(typeof(T));
            using (var stringWriter = new Utf8StringWriter())
            {
                // A null value has already thrown ArgumentNullException above, so the serializer
                // always receives an instance.
                xmlserializer.Serialize(XmlWriter.Create(stringWriter, new XmlWriterSettings() { OmitXmlDeclaration = true, Indent = true }), Convert.ChangeType(value, value.GetType()), RemoveNamespace);
                return CorrectEncoding(stringWriter.ToString());
            }
        }

        public T Deserialize<T>(string value, XmlRootAttribute root) where T : class, new()
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            if (root == null)
            {
                throw new ArgumentNullException(nameof(root));
            }

            var xmlSerializer = new XmlSerializer(typeof(T), root);
            using (var reader = new StringReader(value))
            {
                try
                {
                    // Any exception during deserialization, including a root name that does not
                    // match, gives null.
                    return (T)xmlSerializer.Deserialize(reader);
                }
                catch
                {
                    return null;
                }
            }
        }

        public T Deserialize<T>(string value) where T : class, new()
        {
            ValueGuard.ThrowIfNull(value, nameof(value));
            var xmlSerializer = new XmlSerializer(typeof(T));
            try
            {
                using (var xmlReader = XmlReader.Create(new StringReader(value)))
                {
                    // CanDeserialize checks whether the reader is positioned on a root element
                    // this serializer handles; if it is not, the method returns null without
                    // attempting to deserialize.
                    return xmlSerializer.CanDeserialize(xmlReader) ? (T)xmlSerializer.Deserialize(xmlReader) : null;
                }
            }
            catch (XmlException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public bool TryDeserialize<T>(string inputXml, out T value) where T : class, new()
        {
            // An empty string counts as success with a null value, while null counts as failure; a
            // failed parse gives false.
            if (inputXml == string.Empty)
            {
                value = null;
                return true;
            }

            if (inputXml == null)
            {
                value = null;
                return false;
            }

            var results = this.Deserialize<T>(inputXml);

            if (results == null)
            {
                value = null;
                return false;
            }

            value = results;
            return true;
        }

        public bool TryDeserialize<T>(string inputXml, XmlRootAttribute root, out T value) where T : class, new()
        {
            try
            {
                // A null root falls back to the overload that uses the type's own root mapping;
                // any exception becomes false with a null value.
                if (root != null)
                {
                    value = this.Deserialize<T>(inputXml, root);
                }
                else
                {
                    value = this.Deserialize<T>(inputXml);
                }

                return value != null;
            }
            catch
            {
                value = null;
                return false;
            }
        }

        public bool TrySerialize<T>(T model, out string xmlValue) where T : class, new()
        {
            try
            {
                xmlValue = this.Serialize(model);
                // A null model throws inside Serialize, and that exception is caught here and
                // reported as false.
                return !String.IsNullOrEmpty(xmlValue);
            }
            catch
            {
                xmlValue = null;
                return false;
            }
        }

        private static string CorrectEncoding(string inputXml)
        {
            // casting to xml removes all carriage returns and new lines and indents, adds new line back in (shortcut rather than parsing of all new lines)
            var xmlWriterSettings = new XmlWriterSettings { Indent = true, IndentChars = "\t", OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment, Encoding = Encoding.UTF8 };
            using (var stringWriter = new Utf8StringWriter())
            {
                // The input is written first and followed by a line terminator, so the returned
                // text begins with the serialized XML unchanged.
                stringWriter.WriteLine(inputXml);
                var xmlTextWriter = XmlWriter.Create(stringWriter, xmlWriterSettings);
                xmlTextWriter.Flush();
                return stringWriter.ToString();
            }
        }
    }
}
