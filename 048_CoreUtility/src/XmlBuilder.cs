/*
 * Wraps one XmlElement as an editable cursor over its owner XmlDocument. Constructors and
 * ResolveXml turn markup strings, file paths, streams, XElement, ExpandoObject, XmlDocument or
 * another builder into an element. Child lookups, XPath enumeration and the attribute and text
 * accessors all work relative to that element and hand back new builders that share the same
 * document. Typed reads go through ConvertValue using the thread's current culture, and missing
 * nodes fall back to defaults. Move, copy, replace and slice use ImportNode when the nodes come
 * from different documents, and Save writes the whole owner document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Dynamic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Core.Utility
{
    public class XmlBuilder : IEnumerable<XmlBuilder>
    {
        /// <summary>
        /// Null when nothing was resolved. IsNull reports this and NodeValue falls back to its
        /// default, while Text, Xml, Document and the navigation methods use it directly.
        /// </summary>
        private XmlElement contextElement;

        /// <summary>
        /// Leaves the element null; the new() constraints in Child&lt;T&gt;, Slice&lt;T&gt; and
        /// XPathEnum&lt;T&gt; depend on this constructor and set the element afterwards.
        /// </summary>
        public XmlBuilder()
        {
        }

        /// <summary>
        /// String input is pre-processed first. If it contains "&lt;?xml", four exact declaration
        /// forms (two plain and two entity-escaped) are removed before parsing, and any other
        /// declaration form stays in the string. Input that starts with "&amp;lt;" has only
        /// &amp;lt; and &amp;gt; unescaped, so "&amp;lt;a&amp;gt;1&amp;lt;/a&amp;gt;" is parsed as
        /// "&lt;a&gt;1&lt;/a&gt;". Everything else goes straight to ResolveXml.
        /// </summary>
        public XmlBuilder(object xml)
        {
            if (xml is string xmlAsStr)
            {
                if (xmlAsStr.Contains("<?xml"))
                {
                    xmlAsStr = xmlAsStr.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", string.Empty);
                    xmlAsStr = xmlAsStr.Replace("<?xml version=\"1.0\"?>", string.Empty);
                    xmlAsStr = xmlAsStr.Replace("&lt;?xml version=\"1.0\"?&gt;", string.Empty);
                    xmlAsStr = xmlAsStr.Replace("&lt;?xml version=\"1.0\"  encoding=\"utf-8\"?&gt;", string.Empty);
                    contextElement = ResolveXml(xmlAsStr);
                }
                else if (xmlAsStr.StartsWith("&lt;"))
                {
                    contextElement = ResolveXml(xmlAsStr.Replace("&lt;", "<").Replace("&gt;", ">"));
                }
                else
                {
                    contextElement = ResolveXml(xml);
                }
            }
            else
            {
                contextElement = ResolveXml(xml);
            }
        }

        /// <summary>
        /// Calls with a single argument bind to the one-parameter constructor, so this overload,
        /// which skips the string pre-processing, runs only when rootNode is passed; rootNode
        /// matters only for ExpandoObject input.
        /// </summary>
        public XmlBuilder(object xml, string rootNode="")
        {
            contextElement = ResolveXml(xml, rootNode);
        }

        /// <summary>
        /// Each access creates a new, empty builder.
        /// </summary>
        public static XmlBuilder Object => new XmlBuilder();

        public XmlElement Element
        {
            get { return contextElement; }
            set { contextElement = value; }
        }

        public bool IsNull => contextElement == null;

        /// <summary>
        /// Root owner document
        /// </summary>
        public XmlDocument Document => contextElement.OwnerDocument;

        public string Text
        {
            get { return contextElement.InnerText; }
            set { contextElement.InnerText = value; }
        }

        /// <summary>
        /// The getter returns InnerText of all children. The setter removes leading children until
        /// the first child is a CDATA section and then updates that section; if none is found,
        /// every child is removed and a new section is appended. Example:
        /// &lt;e&gt;abc&lt;![CDATA[x]]&gt;def&lt;/e&gt; set to "y" removes "abc", sets the section
        /// to "y" and keeps "def".
        /// </summary>
        public string CData
        {
            get { return contextElement.InnerText; }
            set
            {
                XmlCDataSection cdata = null;

                while (contextElement != null && contextElement.FirstChild != null && cdata == null)
                {
                    if (contextElement.FirstChild.NodeType != XmlNodeType.CDATA)
                    {
                        contextElement.RemoveChild(contextElement.FirstChild);
                    }
                    else
                    {
                        cdata = (XmlCDataSection)contextElement.FirstChild;
                    }
                }

                if (cdata == null)
                {
                    contextElement.AppendChild(contextElement.OwnerDocument.CreateCDataSection(value));
                }
                else
                {
                    cdata.Data = value;
                }
            }
        }

        // Not associated to the XmlElement
        public XElement XElementQuery => XElement.Parse(contextElement.OwnerDocument.OuterXml);

        /// <summary>
        /// Full Xml of the owner document
        /// </summary>
        public string DocumentXml => contextElement.OwnerDocument.OuterXml;

        /// <summary>
        /// Returns a new builder over the parent only when the parent is an element; for the
        /// document root, or for a detached node, it returns null.
        /// </summary>
        public XmlBuilder Parent
        {
            get
            {
                if (contextElement.ParentNode is XmlElement parent)
                {
                    return new XmlBuilder(parent);
                }

                return null;
            }
        }

        public string Xml => contextElement.OuterXml;

        /// <summary>
        /// Same as Child(name): the name is an XPath expression relative to this element, nothing
        /// is created, and the result is null when there is no match.
        /// </summary>
        public XmlBuilder this[string name] => Child(name);

        /// <summary>
        /// Clears the culture's cached data on each read, so every conversion uses refreshed
        /// culture information rather than a cached snapshot.
        /// </summary>
        private static CultureInfo CurrentCultureInfo
        {
            get
            {
                Thread.CurrentThread.CurrentCulture.ClearCachedData();

                return Thread.CurrentThread.CurrentCulture;
            }
        }

        /// <summary>
        /// Null gives null, an existing builder is returned as the same instance, and anything else
        /// goes through the one-argument constructor.
        /// </summary>
        public static XmlBuilder Resolve(object value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is XmlBuilder xmlBuilder)
            {
                return xmlBuilder;
            }

            return new XmlBuilder(value);
        }

        /// <summary>
        /// The order of checks matters. A null or empty string gives null. An XmlElement is
        /// returned as is, so the builder edits the caller's document. Other strings are trimmed:
        /// if the result starts with "&lt;" it is parsed as markup; a "var " prefix gives the
        /// DocumentElement of an empty document, which is null; anything else is passed to
        /// XmlDocument.Load as a path or URI. An XElement is serialized and reparsed into a new
        /// document. Unsupported types throw ArgumentException.
        /// </summary>
        public static XmlElement ResolveXml(object xmlInput, string rootNode="")
        {
            if (xmlInput == null)
            {
                return null;
            }

            if (xmlInput is string xmlString2 && string.IsNullOrEmpty(xmlString2))
            {
                return null;
            }

            if (xmlInput is XmlElement)
            {
                return (XmlElement)xmlInput;
            }

            if (xmlInput is string xmlString)
            {
                var xml = xmlString.Trim();

                if (xml.StartsWith("<"))
                {
                    var xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(xml);
                    return xmlDocument.DocumentElement;
                }

                if (xml.StartsWith("var "))
                {
                    return new XmlDocument().DocumentElement;
                }

                var doc = new XmlDocument();
                doc.Load(xml);
                return doc.DocumentElement;
            }

            if (xmlInput is ExpandoObject)
            {
                // rootNode must be element markup such as "<item />" rather than a bare name,
                // because ExpandoToXML parses it with XElement.Parse.
                string root = string.IsNullOrEmpty(rootNode) ? "<root />" : rootNode;
                var xE = ExpandoToXML(xmlInput, root);
                var doc = new XmlDocument();
                doc.LoadXml(xE.ToString());
                return doc.DocumentElement;
            }

            if (xmlInput is XElement)
            {
                var doc = new XmlDocument();
                doc.LoadXml(xmlInput.ToString());
                return doc.DocumentElement;
            }

            if (xmlInput is XmlDocument)
            {
                return ((XmlDocument)xmlInput).DocumentElement;
            }

            if (xmlInput is XmlBuilder)
            {
                return ((XmlBuilder)xmlInput).Element;
            }

            if (xmlInput is Stream)
            {
                var doc = new XmlDocument();
                doc.Load((Stream)xmlInput);
                return doc.DocumentElement;
            }

            throw new ArgumentException("Cannot Resolve Xml");
        }

        /// <summary>
        /// Yields only the direct element children ("*"), each wrapped in a new builder; text and
        /// comment nodes are skipped.
        /// </summary>
        public IEnumerator<XmlBuilder> GetEnumerator()
        {
            foreach (XmlElement node in SelectNodes("*"))
            {
                yield return new XmlBuilder(node);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Converts InnerText with Convert.ChangeType and the current culture. For example, double
        /// with "1,5" under a culture that uses a comma as the decimal separator gives 1.5. A bool
        /// goes through plain conversion here, not the loose parse that typed attribute and text
        /// reads use.
        /// </summary>
        public T NodeValue<T>(T defaultValue)
        {
            if (IsNull)
            {
                return defaultValue;
            }

            return (T)Convert.ChangeType(Text, typeof(T), CurrentCultureInfo);
        }

        public T Child<T>(string name, bool create)
            where T : XmlBuilder, new()
        {
            // Returns the first node that matches the expression, or a new element appended at the
            // end when there is none and create is true; otherwise the result is null.
            var element = GetElement(name, create);

            // If the node is valid create a new instance of the XmlBuilder object
            // and passing the valid node. Passing null to the builder will result
            // in a new empty xml being created.
            T builder = null;
            if (element != null)
            {
                builder = new T { Element = element };
            }

            return builder;
        }

        /// <summary>
        /// Always appends a new element, even when one with the same name already exists; angle
        /// brackets are removed from the name by AddElement.
        /// </summary>
        public XmlBuilder AddChild(string name)
        {
            return new XmlBuilder(AddElement(name));
        }

        public XmlBuilder AddChild(XmlElement child)
        {
            // Moves the child rather than copying it. A child from another document is imported,
            // the clone is appended, and the original is removed from its old parent.
            return new XmlBuilder(MoveNode(contextElement, child));
        }

        public void AddText(string text)
        {
            // Appends a new text node after the existing children, so any earlier text is kept.
            contextElement.AppendChild(contextElement.OwnerDocument.CreateTextNode(text));
        }

        public XmlBuilder Replace(XmlBuilder source)
        {
            // Replaces this element inside its parent, which must exist, and rebinds this builder
            // to the inserted node. That node is the imported clone when the documents differ, in
            // which case source's element is detached from where it was.
            contextElement = ReplaceNode(source.Element, contextElement);
            return this;
        }

        public XmlBuilder Clone(bool deep)
        {
            // The clone belongs to the same document but has no parent, so Parent returns null
            // until it is attached.
            return new XmlBuilder(contextElement.CloneNode(deep));
        }

        public XmlBuilder CopyFrom(XmlNodeList list, bool deep)
        {
            // Copy xml nodelist following the member actions, wrinting in depth if required.
            foreach (XmlNode node in list)
            {
                // Each node is cloned first, so the originals stay in place. MoveNode casts the
                // appended node to XmlElement, so the list must contain only elements.
                MoveNode(contextElement, node.CloneNode(deep));
            }

            return this;
        }
        public XmlBuilder CopyFrom(XmlElement source, bool deep)
        {
            // Copy xml node-self attributes following the member actions, writting in depth if required.
            foreach (XmlAttribute a in source.Attributes) 
            {
                // Each attribute is imported into this document and set, and this overwrites any
                // existing attribute with the same name; existing children are kept and copied
                // ones are appended after them.
                contextElement.SetAttributeNode((XmlAttribute)contextElement.OwnerDocument.ImportNode(a, true));
            }

            // Copy xml-childs nodes following the member actions, writting in depth if required.
            if (deep)
            {
                foreach(XmlNode n in source.ChildNodes)
                {
                    contextElement.AppendChild(contextElement.OwnerDocument.ImportNode(n, true));
                }
            }

            return this;
        }
        public XmlBuilder CopyFrom(XmlElement source)
        {
            // Copy xml self-attributes and xml-childs nodes following a deeps actions.
            return CopyFrom(source, true);
        }

        public void AddXml(string xml)
        {
            // A fragment parses the markup in the context of the owner document and appends all of
            // its top-level nodes, so "<a/><b/>" adds two siblings; malformed markup makes the
            // InnerXml setter throw.
            var node = contextElement.OwnerDocument.CreateDocumentFragment();
            node.InnerXml = xml;
            contextElement.AppendChild(node);
        }

        /// <summary>
        /// Lookup only: nothing is created, and the result is null when there is no match.
        /// </summary>
        public T Child<T>(string name) where T : XmlBuilder, new()
        {
            return Child<T>(name, false);
        }

        public XmlBuilder Child(string name)
        {
            return Child(name, false);
        }

        public XmlBuilder Child(string name, bool create)
        {
            var element = GetElement(name, create);

            // If the node is valid create a new instance of the XmlBuilder object
            // and passing the valid node. Passing null to the builder will result
            // in a new empty xml being created.
            if (element == null)
            {
                return null;
            }

            return new XmlBuilder(element);
        }

        /// <summary>
        /// Every lookup in the class (GetElement, GetText, SetText, enumeration and the indexer)
        /// goes through this method or SelectNodes, so an override changes all of them; a namespace
        /// manager is needed when the expression uses prefixes.
        /// </summary>
        public virtual XmlNode SelectSingleNode(string expression, XmlNamespaceManager xmlNamespace = null)
        {
            if (xmlNamespace != null)
            {
                return contextElement.SelectSingleNode(expression, xmlNamespace);
            }

            return contextElement.SelectSingleNode(expression);
        }

        public virtual XmlNodeList SelectNodes(string expression, XmlNamespaceManager xmlNamespace = null)
        {
            if (xmlNamespace != null)
            {
                return contextElement.SelectNodes(expression, xmlNamespace);
            }

            return contextElement.SelectNodes(expression);
        }

        /// <summary>
        /// Lazy: the expression runs only when the sequence is enumerated, and each match is cast
        /// to XmlElement, so the expression must select elements only.
        /// </summary>
        public IEnumerable<XmlBuilder> XPathEnum(string expression, XmlNamespaceManager xmlNamespace = null)
        {
            foreach (XmlElement node in SelectNodes(expression, xmlNamespace))
            {
                yield return new XmlBuilder(node);
            }
        }

        public IEnumerable<T> XPathEnum<T>(string expression, XmlNamespaceManager xmlNamespace = null) where T : XmlBuilder, new()
        {
            foreach (XmlElement node in SelectNodes(expression, xmlNamespace))
            {
                yield return new T { contextElement = node };
            }
        }

        public string GetAttribute(string name)
        {
            return GetAttribute(name, (string)null);
        }

        /// <summary>
        /// A missing attribute gives defaultValue, while a present but empty attribute gives an
        /// empty string.
        /// </summary>
        public string GetAttribute(string name, string defaultValue)
        {
            var attribute = Element.GetAttributeNode(name);
            if (attribute == null)
            {
                return defaultValue;
            }

            return attribute.Value;
        }

        public T? GetAttribute<T>(string name) where T : struct, IConvertible
        {
            return GetAttribute<T>(name, null);
        }

        /// <summary>
        /// A missing attribute gives defaultValue; otherwise ConvertValue applies, so enabled="1"
        /// reads as true and "0" reads as false.
        /// </summary>
        public T? GetAttribute<T>(string name, T? defaultValue) where T : struct, IConvertible
        {
            return ConvertValue(GetAttribute(name, (string)null), defaultValue);
        }

        public void SetAttribute(string name, object defaultValue, object value)
        {
            // A value equal to the default (by Object.Equals) removes the attribute, so defaults
            // are never stored. Example: SetAttribute("size", 10, 10) removes size.
            SetAttribute(name, Equals(defaultValue, value) ? null : value);
        }

        public void SetAttribute(string name, object value)
        {
            if (value == null)
            {
                Element.RemoveAttribute(name);
            }
            else
            {
                // ToString formats numbers with the current culture, which matches how
                // ConvertValue reads them back.
                Element.SetAttribute(name, value.ToString());
            }
        }

        public string GetText(string name, string defaultValue)
        {
            // name is an XPath expression, and the first match is cast to XmlElement, so it must
            // select an element.
            var element = (XmlElement)SelectSingleNode(name);
            if (element == null)
            {
                return defaultValue;
            }

            return element.InnerText ?? string.Empty;
        }

        public string GetText(string name)
        {
            return GetText(name, (string)null);
        }

        public T? GetText<T>(string name) where T : struct, IConvertible
        {
            return GetText<T>(name, null);
        }

        public T? GetText<T>(string name, T? defaultValue) where T : struct, IConvertible
        {
            // Uses the same conversion as the typed attribute reads: missing means defaultValue,
            // and a bool is parsed loosely.
            return ConvertValue(GetText(name, (string)null), defaultValue);
        }

        public void SetText(string name, object defaultValue, object value)
        {
            // A value equal to the default removes the element instead of writing it.
            SetText(name, Equals(defaultValue, value) ? null : value);
        }

        public void SetText(string name, object value)
        {
            // Null removes the first match. Otherwise the first match's text is overwritten, or,
            // when nothing matches, a new element is appended; in that case name is used directly
            // as the element name and must be a plain name rather than a path.
            var select = SelectSingleNode(name);

            if (value == null)
            {
                if (select != null)
                {
                    select.ParentNode.RemoveChild(select);
                }
            }
            else
            {
                if (select == null)
                {
                    AddElement(name).InnerText = value.ToString();
                }
                else
                {
                    select.InnerText = value.ToString();
                }
            }
        }

        public XmlBuilder Slice(bool copy)
        {
            // The new document shares the original name table and gets a deep copy of this element
            // as its root.
            var document = new XmlDocument(contextElement.OwnerDocument.NameTable);
            document.AppendChild(document.ImportNode(contextElement, true));
            // When not copying, the original element is removed from its parent, which must exist,
            // and this builder is rebound to the new root; when copying, the original is left
            // unchanged.
            if (!copy)
            {
                contextElement.ParentNode.RemoveChild(contextElement);
                contextElement = document.DocumentElement;
                return this;
            }
            return new XmlBuilder(document.DocumentElement);
        }

        public T Slice<T>(bool copy)
            where T : XmlBuilder, new()
        {
            var document = new XmlDocument(contextElement.OwnerDocument.NameTable);
            document.AppendChild(document.ImportNode(contextElement, true));
            if (!copy)
            {
                contextElement.ParentNode.RemoveChild(contextElement);
                contextElement = document.DocumentElement;
            }

            // Unlike Slice, this always returns a new instance; when copy is false, both this
            // builder and the result point to the same new root.
            return new T { Element = document.DocumentElement };
        }

        public void Save(string filename)
        {
            // Saves the whole owner document, not just this element.
            contextElement.OwnerDocument.Save(filename);
        }

        public void Save(Stream outStream)
        {
            contextElement.OwnerDocument.Save(outStream);
        }

        public void Save(Stream outStream, System.Text.Encoding encoding, Formatting formatting)
        {
            // yea, i know XmlDocument also have a .Save(output, encoding) method :(
            // but, it seems to always output "UliCode const VADER_EMO..."
            // we have to create our own XmlWriter, to do the intentated action :|

            var writer = new XmlTextWriter(outStream, encoding);

            // Formatting.Indented makes the writer indent child elements, while Formatting.None
            // writes the nodes without added whitespace.
            writer.Formatting = formatting;
            contextElement.OwnerDocument.Save(writer);
        }

        protected XmlElement GetElement(string name, bool create)
        {
            var node = (XmlElement)SelectSingleNode(name);

            // The element is created only when it is both missing and requested, and a created
            // element is appended after the existing children.
            if (node == null & create)
            {
                node = AddElement(name);
            }

            return node;
        }

        protected virtual XmlElement AddElement(string name)
        {
            // Removes "</", "<", "/>" and ">", so "<item/>" or "</item>" becomes "item"; the
            // method is virtual because GetElement and SetText create elements through it.
            name = name.Replace("</", string.Empty).Replace("<", string.Empty);
            name = name.Replace("/>", string.Empty).Replace(">", string.Empty);
            return (XmlElement)Element.AppendChild(Element.OwnerDocument.CreateElement(name));
        }

        private static T? ConvertValue<T>(string value, T? defaultValue) where T : struct, IConvertible
        {
            // Null means the node is missing and gives the default. A bool goes through
            // BoolLooseParse; other types use Convert.ChangeType with the current culture, so "42"
            // becomes 42 for int.
            if (value != null)
            {
                if (typeof(T) == typeof(bool))
                {
                    return (T?)Convert.ChangeType(BoolLooseParse(value), typeof(T), CurrentCultureInfo);
                }
                return (T?)Convert.ChangeType(value, typeof(T), CurrentCultureInfo);
            }
            return defaultValue;
        }

        private static bool BoolLooseParse(string value)
        {
            if (value == null)
            {
                return false;
            }

            // bool.TryParse accepts "true" or "false" in any case. Any other text counts as true
            // unless it is "0" or empty, so "1" gives true, "0" gives false and "no" gives true.
            if (!bool.TryParse(value, out bool result))
            {
                result = !(value == "0") && !(value == string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Convert Expando object to XML
        /// </summary>
        /// <returns>XElement</returns>
        private static XElement ExpandoToXML(object node, string nodeName)
        {
            // nodeName is element markup that becomes the new element. A nested ExpandoObject
            // recurses with the key as its name, a List<object> emits one sibling per item under
            // the same name, and other values become text, with null giving an empty element.
            // Example: {a=1, b=[2,3]} under "<root />" gives
            // <root><a>1</a><b>2</b><b>3</b></root>.
            var objs = XElement.Parse(nodeName);

            foreach (var i in (IDictionary<string, object>)node)
            {
                if (i.Value?.GetType() == typeof(ExpandoObject))
                {
                    objs.Add(ExpandoToXML(i.Value, "<" + i.Key + " />"));
                }
                else if (i.Value?.GetType() == typeof(List<object>))
                {
                    foreach (var j in (List<object>)i.Value)
                    {
                        if (j is ExpandoObject)
                        {
                            objs.Add(ExpandoToXML(j, "<" + i.Key + " />"));
                        }
                        else
                        {
                            objs.Add(new XElement(i.Key, j));
                        }
                    }
                }
                else
                {
                    objs.Add(new XElement(i.Key, i.Value));
                }
            }

            return objs;
        }
        /// <summary>
        /// Within one document AppendChild moves the node itself. Across documents, a deep imported
        /// clone is appended and the source is removed from its old parent. The appended node is
        /// cast to XmlElement.
        /// </summary>
        private static XmlElement MoveNode(XmlNode parent, XmlNode source)
        {
            // Moves the source node under the parent node
            if (parent.OwnerDocument != source.OwnerDocument)
            {
                // Create a clone of the input node and import it
                var clone = parent.OwnerDocument.ImportNode(source, true);

                // Remove the input node from the old parent node
                // to prevent duplicate items in the casted filter list
                if (source.ParentNode != null)
                {
                    source.ParentNode.RemoveChild(source);
                }

                // append the cloned node to the new document
                return (XmlElement)parent.AppendChild(clone);
            }

            return (XmlElement)parent.AppendChild(source);
        }

        /// <summary>
        /// Follows the same import rule as MoveNode. oldNode must have a parent, because
        /// ReplaceChild is called on it.
        /// </summary>
        private static XmlElement ReplaceNode(XmlNode newNode, XmlNode oldNode)
        {
            if (oldNode.OwnerDocument != newNode.OwnerDocument)
            {
                // Create a clone of the input node and import it
                var clone = oldNode.OwnerDocument.ImportNode(newNode, true);

                // Remove the input node from the old parent node
                // to prevent duplicate items in the casted filter list
                if (newNode.ParentNode != null)
                {
                    newNode.ParentNode.RemoveChild(newNode);
                }

                // Replace the old node with a clone of the new node
                oldNode.ParentNode.ReplaceChild(clone, oldNode);
                return (XmlElement)clone;
            }

            oldNode.ParentNode.ReplaceChild(newNode, oldNode);
            return (XmlElement)newNode;
        }
    }
}
