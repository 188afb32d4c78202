/*
 * Contract for reading a named descendant from an XML file and stripping XML namespaces.
 */
using SystemInterface.IO;
namespace Core.Utility
{
	public interface IXmlHelper
	{
		string GetFirstDescendantFromFile(IFileInfo fileInfo, string descendantName);
		string StripNamespaces(string xml);
	}
}
