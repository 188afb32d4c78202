/*
 * Loads an XDocument from a path and saves a given document to a string target.
 */
using System.Xml.Linq;

namespace Core.Utility.Abstractions
{
    public interface IXDocumentAbstraction
    {
        XDocument Load(string path);
        void Save(XDocument document, string value);
    }
}
