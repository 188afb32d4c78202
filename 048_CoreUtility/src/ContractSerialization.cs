/*
 * Turns objects into data contract XML strings and back with DataContractSerializer, using
 * ContractResourceResolver by default so that unknown types are named by full name and assembly
 * name. The Try methods wrap Serialize and Deserialize and turn any exception into a false result.
 * Serialize writes to a memory stream and decodes its bytes as UTF-8, and Deserialize encodes the
 * string as UTF-8 and reads it back.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Core.Utility
{
    public class ContractSerialization : IContractSerialization
    {
        public bool TrySerialize<T>(T objectToSerialize, out string outputValue) where T : class, new()
        {
            // On failure the caller gets an empty string, not null.
            outputValue = string.Empty;

            try
            {
                outputValue = Serialize(objectToSerialize);
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool TryDeserialize<T>(string inputXml, out T value) where T : class, new()
        {
            // T is a class, so a failed read leaves value null.
            value = default(T);

            try
            {
                value = Deserialize<T>(inputXml);
            }
            catch
            {
                return false;
            }

            return true;
        }

        public string Serialize<T>(T objectToSerialize, DataContractResolver dataContractResolver = null) where T : class, new()
        {
            using (var ms = new MemoryStream())
            {
                try
                {
                    // The object-graph size is unlimited (int.MaxValue), extension data is kept
                    // and object references are not preserved, so a shared object is written once
                    // for each use and a cycle in the graph throws.
                    var dcs = new DataContractSerializer(typeof(T), null, int.MaxValue, false, false, null, dataContractResolver ?? new ContractResourceResolver());
                    dcs.WriteObject(ms, objectToSerialize);
                    ms.Position = 0;
                    ms.Seek(0, SeekOrigin.Begin);
                }
                catch (InvalidDataContractException ex)
                {
                    // Only contract errors are wrapped here, tagged "Serialize"; other serializer
                    // exceptions reach the caller unchanged.
                    throw new InvalidDataContractException("Serialize", ex);
                }

                using (var xmlTextWriter = new CustomXmlTextWriter(ms) { Formatting = Formatting.Indented })
                {
                    // ToArray returns the whole buffer whatever the stream position is.
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        public T Deserialize<T>(string value, DataContractResolver dataContractResolver = null) where T : class, new()
        {
            // A null or empty string is rejected before any parsing.
            ValueGuard.ThrowIfNullOrEmpty(value, nameof(value));
            T item;
            XmlDictionaryReader xmlDictionaryReader = null;
            var byteArray = Encoding.UTF8.GetBytes(value);
            try
            {
                // The quotas are default-constructed rather than XmlDictionaryReaderQuotas.Max, so
                // the reader's default limits apply to the input.
                xmlDictionaryReader = XmlDictionaryReader.CreateTextReader(byteArray, new XmlDictionaryReaderQuotas());
                var ser = new DataContractSerializer(typeof(T), null, int.MaxValue, false, false, null, dataContractResolver ?? new ContractResourceResolver());
                // Passing true makes the serializer check that the root element matches the
                // contract name and namespace of T.
                item = (T)ser.ReadObject(xmlDictionaryReader, true);
            }
            catch (InvalidDataContractException ex)
            {
                throw new InvalidDataContractException("Deserialize", ex);
            }
            catch (Exception ex)
            {
                // Contract errors keep their type, and every other failure becomes a plain
                // Exception with the message "Deserialize" and the original as its inner
                // exception.
                throw new Exception("Deserialize", ex);
            }
            finally
            {
                // The reader is closed whether the read succeeds or throws.
                xmlDictionaryReader?.Close();
            }

            return item;
        }

        private string RemoveXmlns(string xml)
        {
            var doc = XDocument.Parse(xml);
            /// Remove namespace
            doc.Root.Descendants().Attributes().Where(x => x.IsNamespaceDeclaration).Remove();
            /// Remove namespace
            foreach (var elem in doc.Descendants())
            {
                elem.Name = elem.Name.LocalName;
            }
            var xmldoc = new XmlDocument();
            xmldoc.Load(doc.CreateReader());
            return xmldoc.OuterXml;
        }
    }
}
