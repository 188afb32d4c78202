/*
 * Serializable request to create an application source, carrying the executable path, arguments,
 * window title and icon. The icon is kept only as Base64 text, and FileIcon converts to and from
 * System.Drawing.Icon on each access. ToSourceDefinition copies these values into a new
 * ApplicationSourceDefinition with a fresh id.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
    using System;
    using System.Drawing;
    using System.IO;
    using Core.Utility;
    using Definitions;
    using SystemWrapper.IO;

    [Serializable]
    public class ApplicationSourceInitialiser : SourceInitialiser, IApplicationSourceInitialiserWithIcon
    {
        public override string ProviderName => "ApplicationProvider";

        public string CommandLineArguments { get; set; }

        public string WindowFileIconBase64 { get; set; }

        /// <summary>
        /// Returns null for an empty string and for bytes Icon cannot read, and builds a new Icon
        /// object on every call.
        /// </summary>
        public Icon FileIcon
        {
            get
            {
                if (string.IsNullOrEmpty(WindowFileIconBase64))
                {
                    return null;
                }

                using (var ms = new MemoryStream(Convert.FromBase64String(WindowFileIconBase64)))
                {
                    try
                    {
                        return new Icon(ms);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }

            // Assigning null keeps the current Base64 text. If saving the icon fails, the text is
            // cleared to null rather than left holding the old icon.
            set
            {
                if (ValueGuard.IsNull(value))
                {
                    return;
                }

                using (var ms = new MemoryStream())
                {
                    try
                    {
                        value.Save(ms);
                        WindowFileIconBase64 = Convert.ToBase64String(ms.ToArray());
                    }
                    catch (Exception)
                    {
                        WindowFileIconBase64 = null;
                    }
                }
            }
        }

        public string FilePath { get; set; }

        public string WindowTitle { get; set; }

        /// <summary>
        /// Each call produces a new Guid. FilePath is wrapped in a FileInfoWrap, whose Name becomes
        /// the definition's identity.
        /// </summary>
        public override ISourceDefinition ToSourceDefinition(Guid wallId)
        {
            var windowSourceDefinition = new ApplicationSourceDefinition(Guid.NewGuid(), Name, wallId)
                                         {
                                             CommandLineArguments = CommandLineArguments,
                                             ApplicationIconBase64 = WindowFileIconBase64, Filepath = new FileInfoWrap(FilePath),
                                             WindowTitle = WindowTitle
                                         };

            return windowSourceDefinition;
        }
    }
}
