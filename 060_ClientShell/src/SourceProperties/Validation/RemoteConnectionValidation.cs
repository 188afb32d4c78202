/*
 * Validates a remote connection's host address, which may be followed by ':' and a port. The setup
 * method both hooks ValidateSourceOpen onto the property and stores the wall, so it must run
 * before validation reaches the duplicate check. The rules run in sequence, and each adds its
 * error without stopping the others. Remote-connection address properties get empty and duplicate
 * checks; then every value gets a dotted-numeric shape check, a port check and a
 * forbidden-character check on the host part.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Client.Shell.SourceProperties.ViewModels;
using Client.WallController;
using Core.Language.Interface.Language;
using Server.WebAPI.Interface.Models.Enums;

namespace Client.Shell.SourceProperties.Validation
{
    public class RemoteConnectionValidation : SourcePropertiesValidationBase, IRemoteConnectionValidation
    {
        private readonly ITranslate translate;
        /// <summary>
        /// Assigned only by SetUpAliasInputUpdate and read by AddressAlreadyExists.
        /// </summary>
        private IWall wall;

        public RemoteConnectionValidation(ITranslate translate)
        {
            this.translate = translate;
        }

        public bool SetUpAliasInputUpdate(SourcePropertyStringInfoViewModel property, IWall wall)
        {
            property.ValidateSourceOpen = ValidateSourceOpen;
            this.wall = wall;
            return true;
        }

        public SourcePropertyValidationModel ValidateSourceOpen(
            SourcePropertyStringInfoViewModel sourceProperty,
            string newValue)
        {
            SourcePropertyValidationModel sourcePropertyInfo = new SourcePropertyValidationModel();
            //Note: If VNC
            if (sourceProperty.SourcePropertyType == SourcePropertyType.AddressForRemoteConnection)
            {
                if (string.IsNullOrWhiteSpace(newValue))
                {
                    AddError(
                        translate.Element("AddNewSourceControl", "0038",
                            "Remote Host Address cannot be empty."),
                        translate.Element("AddNewSourceControl", "0038",
                            "Remote Host Address cannot be empty."),
                        sourcePropertyInfo);
                }

                // An unchanged original value is never flagged. A changed value is flagged when a
                // VNC source in the same media location already uses it as its identity.
                if (sourceProperty.OriginalValue != newValue && AddressAlreadyExists(newValue, sourceProperty.SourceDefinition.SourceMediaLocation))
                {
                    AddError(
                        translate.Element("SystemNotifications", "0065",
                            "A source with the host address {0} already exists in the selected source library.",
                            newValue),
                        translate.Element("SystemNotifications", "0065",
                            "A source with the host address {0} already exists in the selected source library.",
                            newValue),
                        sourcePropertyInfo);
                }
            }

            Match match = Regex.Match(newValue, "^((25[0-5]|2[0-4]\\d|[01]?\\d?\\d)\\.){3}(25[0-5]|2[0-4]\\d|[01]?\\d?\\d)(:.*)?$");
            if (newValue.Count(charToTest => charToTest == '.') > 0 && Regex.IsMatch(newValue, "^[\\d.]+(:|$)") && !match.Success)
            {
                AddError(
                    translate.Element("AddNewSourceControl", "0015",
                        "Invalid Address Provided"),
                    translate.Element("AddNewSourceControl", "0015",
                        "Invalid Address Provided"),
                    sourcePropertyInfo);
            }

            string hostAddress = newValue;
            if (newValue.Contains(':'))
            {
                // Takes the text between the first and second ':'. For host:5900 that is 5900; for
                // host: it is empty, which fails to parse and adds the port error.
                string portString = newValue.Split(':').Skip(1).Take(1).FirstOrDefault();
                int completeString;
                if (portString == null || !int.TryParse(portString, out completeString))
                {
                    AddError(
                        translate.Element("SourceProperties", "0026",
                            "Port number provided after ':' was not a number"),
                        translate.Element("SourceProperties", "0026",
                            "Port number provided after ':' was not a number"),
                        sourcePropertyInfo);
                }

                int index = newValue.IndexOf(':');
                // Everything from the first ':' onward is cut off, so the character check below
                // sees only the host.
                hostAddress = newValue.Substring(0, index);
            }

            // Any of these characters in the host adds a single error; dots and hyphens are not in
            // the list.
            if (hostAddress.IndexOfAny(new[]
                { '\\', '/', ':', '*', '?', '\"', '<', '>', '|', ',', '~', ':', '!', '@', '#', '$', '%', '^', '&', '\'', '(', ')', '{', '}', '_' }) != -1)
            {
                AddError(
                    translate.Element("SourceProperties", "0037",
                        "Host address contains invalid characters."),
                    translate.Element("SourceProperties", "0036",
                        "Remote connection host address should not contain '', '/', ':', '*', '?', '\"', '<', '>', '|', ',', '~', ':', '!', '@', '#', '$', '%', '^', '&', ''', '(', ')', '{', '}', '_'"),
                    sourcePropertyInfo);
            }

            return sourcePropertyInfo;
        }

        private bool AddressAlreadyExists(string address, MediaLocation location)
        {
            // Identities are compared exactly, so values differing only in case or in trailing
            // characters count as different addresses.
            return wall.Sources.Where(x => x is IVncSourceDefinition && x.SourceMediaLocation == location).ToList().Any(x => x.Identity == address);
        }
    }
}
