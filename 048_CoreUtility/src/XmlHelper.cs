/*
 * Two XML helpers built on LINQ to XML. GetFirstDescendantFromFile reads one element's text from a
 * file, giving null when the file is missing or nothing matches. StripNamespaces removes xmlns
 * declarations and renames every element to its local name, while other namespaced attributes keep
 * their names.
 */
using SystemInterface.IO;
using System.Xml.Linq;
using System.Linq;

namespace Core.Utility
{
	public class XmlHelper : IXmlHelper
	{
		public string GetFirstDescendantFromFile(IFileInfo fileInfo, string descendantName)
		{
			if (!fileInfo.Exists)
			{
				return null;
			}

			var doc = XDocument.Load(fileInfo.FullName);
			// A plain string converts to a name with no namespace, so elements in a namespace do
			// not match and the method returns null.
			return doc.Descendants(descendantName).FirstOrDefault()?.Value;
		}

		public string StripNamespaces(string xml)
		{
			var doc = XDocument.Parse(xml);

			// remove namespace definitions
			doc.Root.DescendantNodesAndSelf().OfType<XElement>().Attributes().Where(att => att.IsNamespaceDeclaration).Remove();

			// remove any namespaces from the elements themselves
			foreach (var elem in doc.Root.DescendantNodesAndSelf().OfType<XElement>())
			{
				elem.Name = elem.Name.LocalName;
			}

			return doc.ToString();
		}
	}
}
