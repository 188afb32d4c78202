/*
 * Supplies internal helpers for the language loader: an equality comparer built from two
 * delegates, a typed reader for NameValueCollection configuration sections, and XML serialization
 * through XmlSerializer. The Try methods wrap the private Serialize and Deserialize calls and turn
 * any exception into a false result with a default out value. Serialization writes through a
 * StringWriter that reports UTF-8, drops the XML declaration and the standard namespace
 * attributes, and passes the text through CorrectEncoding before returning it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Core.Language.Internal
{
    /// <summary>
    /// Lets lambdas act as an IEqualityComparer, for example in LINQ Union; the delegates must
    /// agree, since items equal under getEquals need equal hash codes or set operations miss the
    /// match.
    /// </summary>
    internal class InlineComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> getEquals;

        private readonly Func<T, int> getHashCode;

        public InlineComparer(Func<T, T, bool> equals, Func<T, int> hashCode)
        {
            this.getEquals = equals;
            this.getHashCode = hashCode;
        }

        public bool Equals(T x, T y)
        {
            return this.getEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return this.getHashCode(obj);
        }
    }

    internal class LanguageConfiguration
    {
        /// <summary>
        /// Returns defaultValue when the section is missing, is not a NameValueCollection, or lacks
        /// the key; a present string is converted with Convert.ChangeType, so "true" becomes true
        /// for bool, while an unconvertible string throws instead of falling back.
        /// </summary>
        internal static T GetSetting<T>(string section, string key, T defaultValue)
        {
            if (ConfigurationManager.GetSection(section) is NameValueCollection nameValueCollection)
            {
                var str = nameValueCollection[key];
                if (str != null)
                { return (T)Convert.ChangeType(str, typeof(T)); }
                return defaultValue;
            }

            return defaultValue;
        }
    }

    internal class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// StringWriter reports UTF-16 by default; XmlWriter reads this property when it writes an
        /// encoding declaration.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }

    internal class LanguageSerialization
    {
        private static XmlSerializerNamespaces RemoveNamespace
        {
            get
            {
                // Mapping an empty prefix to an empty namespace makes XmlSerializer leave out the
                // xmlns:xsi and xmlns:xsd attributes it would otherwise add to the root.
                var xsn = new XmlSerializerNamespaces();
                xsn.Add(string.Empty, string.Empty);
                return xsn;
            }
        }

        /// <summary>
        /// Every exception, including ArgumentNullException for null input, becomes a false result
        /// with value set to null.
        /// </summary>
        internal static bool TryDeserialize<T>(string inputXml, out T value)
            where T : class, new()
        {
            try
            {
                value = Deserialize<T>(inputXml);
                return true;
            }
            catch
            {
                value = default(T);
                return false;
            }
        }

        internal static bool TryDeserialize<T>(string inputXml, XmlRootAttribute root, out T value)
            where T : class, new()
        {
            try
            {
                // The root overload of Deserialize returns null instead of throwing on a parse
                // failure, so with a root given this method can return true while value is null.
                value = root != null ? Deserialize<T>(inputXml, root) : Deserialize<T>(inputXml);
                return true;
            }
            catch
            {
                value = default(T);
                return false;
            }
        }

        internal static bool TrySerialize<T>(T model, out string xmlValue)
         where T : class, new()
        {
            try
            {
                xmlValue = Serialize(model);
                // Success needs both no exception and non-empty output; a null model throws inside
                // Serialize and ends here as false with xmlValue null.
                return !string.IsNullOrEmpty(xmlValue);
            }
            catch
            {
                xmlValue = null;
                return false;
            }
        }

        private static string RemoveUnprintableCharacters(string input)
        {
            // Strips every character outside U+0000 to U+007F, so any non-ASCII text is removed
            // rather than replaced.
            return Regex.Replace(input, "[^\\u0000-\\u007F]", string.Empty);
        }

        private static string CorrectEncoding(string inputXml)
        {
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "\t", OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment, Encoding = Encoding.UTF8 };

            using (var sw = new Utf8StringWriter())
            {
                // The result is the input followed by a line terminator; the XmlWriter created
                // below is only flushed and writes no node into the same writer.
                sw.WriteLine(inputXml);

                var x = XmlWriter.Create(sw, settings);
                x.Flush();

                return sw.ToString();
            }
        }

        private static string Serialize<T>(T value)
           where T : class, new()
        {
            if (value == null)
            { throw new ArgumentNullException("value"); }

            var xmlserializer = new XmlSerializer(typeof(T));

            try
            {
                using (Utf8StringWriter stringWriter = new Utf8StringWriter())
                {
                    try
                    {
                        var settings = new XmlWriterSettings
                        {
                            OmitXmlDeclaration = true,
                            Indent = true
                        };

                        // For a type that is not IConvertible, Convert.ChangeType to the object's
                        // own runtime type hands back the same object, and serializing it with the
                        // RemoveNamespace set omits the default namespace attributes.
                        xmlserializer.Serialize(XmlWriter.Create(stringWriter, settings), Convert.ChangeType(value, value.GetType()), RemoveNamespace);
                    }
                    catch
                    {
                        throw;
                    }

                    return CorrectEncoding(stringWriter.ToString());
                }
            }
            catch
            { throw; }
        }

        private static T Deserialize<T>(string value, XmlRootAttribute root)
             where T : class, new()
        {
            if (value == null)
            { throw new ArgumentNullException("value"); }

            // A new serializer is built on each call with the given root overriding the element
            // name expected for T.
            var ser = new XmlSerializer(typeof(T), root);

            using (StringReader stringReader = new StringReader(value))
            {
                try
                { return (T)ser.Deserialize(stringReader); }
                catch
                { return default(T); }
            }
        }

        private static T Deserialize<T>(string value)
            where T : class, new()
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            XmlSerializer xmlserializer = new XmlSerializer(typeof(T));

            using (StringReader stringReader = new StringReader(value))
            {
                try
                {
                    return (T)xmlserializer.Deserialize(stringReader);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
