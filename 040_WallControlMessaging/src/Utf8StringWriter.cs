using System.IO;
using System.Text;

namespace WallControlMessaging
{
    /// <summary>
    /// This utility is used to workaround to a .NET encoding bug. For more details, see 
    /// https://social.msdn.microsoft.com/Forums/vstudio/en-US/c7db7873-3365-4613-a4f7-61fd8cd96da0/xmlserializer-generates-invalid-data?forum=netfxbcl
    /// and https://github.com/Aspose/Aspose.Email-for-.NET/issues/30.
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// Gets the <see cref="T:System.Text.Encoding"/> in which the output is written.
        /// </summary>
        /// <returns>
        /// The Encoding in which the output is written.
        /// </returns>
        public override Encoding Encoding => Encoding.UTF8;
    }
}
