/*
 * Loads and saves XDocument instances by file path, so that XML file access can be substituted.
 */
using System.Xml.Linq;
namespace Core.Utility.Abstractions
{
	public class XDocumentAbstraction : IXDocumentAbstraction
	{
		public XDocument Load(string path)
		{
			return XDocument.Load(path);
		}
		public void Save(XDocument document, string value)
		{
			document.Save(value);
		}
	}
}
