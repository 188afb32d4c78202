/*
 * Serialises an XDocument with its XML declaration in front, since XDocument.ToString leaves it
 * out; a missing declaration adds nothing.
 */
namespace Core.Utility.Extensions
{
    using System.Xml.Linq;

    public static class XmlExtensions
    {
        public static string ToStringWithDecl(this XDocument d)
        {
            return $"{d.Declaration}{d}";
        }
    }
}
