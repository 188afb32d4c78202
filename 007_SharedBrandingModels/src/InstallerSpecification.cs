/*
 * Installer settings for this branding. Every getter returns a fixed value: ShowEULA is always
 * true, and each upgrade code is a constant GUID parsed from a literal on every read, so repeated
 * reads give equal values. Every setter throws NotSupportedException. The values therefore cannot
 * be changed at runtime, and any code that assigns them, including XML deserialization of input
 * that contains these elements, fails with that exception.
 */
using System;
using System.Xml.Serialization;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    /// <summary>
    /// Separate XML type name for this installer subclass.
    /// </summary>
    [XmlType("InstallerSpecificationCALRARIO")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// Always true, so the EULA step cannot be switched off for this branding.
        /// </summary>
        public override bool ShowEULA
        {
            get => true;
            set => throw new NotSupportedException();
        }

        // Each installable product has to have its own unique ID. These IDs cannot be reused even in different products.
        public override Guid AdminServiceUpgradeCode
        {
            // A new Guid is parsed on each get; it is the same value every time, so comparisons
            // stay stable.
            get => new Guid("c2b1b6d6-885e-4a21-b015-7c7b694548e5");
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Each remaining property follows the same pattern, with one distinct constant code per
        /// installable component.
        /// </summary>
        public override Guid BootstrapperUpgradeCode
        {
            get => new Guid("1f7aa6ec-d16c-45e0-9e34-8b061ef3e6cd");
            set => throw new NotSupportedException();
        }

        public override Guid ClientUpgradeCode
        {
            get => new Guid("b4af1813-de04-427b-89fc-a82432c69685");
            set => throw new NotSupportedException();
        }

        public override Guid NordeviaAgentUpgradeCode
        {
            get => new Guid("4b81135d-2902-44d5-b347-06c97a46db0c");
            set => throw new NotSupportedException();
        }

        public override Guid RavenDBUpgradeCode
        {
            get => new Guid("46f8ebaf-d45c-4c7d-8bc3-e0f95c8d206d");
            set => throw new NotSupportedException();
        }

        public override Guid WallUpgradeCode
        {
            get => new Guid("adff6345-fc0f-4ece-aefc-c92cd73af315");
            set => throw new NotSupportedException();
        }

        public override Guid ServerUpgradeCode
        {
            // Must stay different from every other upgrade code in this class and in other
            // products.
            get => new Guid("e2f7d8dd-8696-4107-a83f-fa0908b432d8");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityClientUpgradeCode
        {
            get => new Guid("8b3a6604-4e6b-4604-8622-7386c35f40c0");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityServerUpgradeCode
        {
            get => new Guid("0dd5b03d-6dac-49df-86e5-a6d131cdd911");
            set => throw new NotSupportedException();
        }

        public override Guid TelnetServerUpgradeCode
        {
            get => new Guid("bd21cde9-6617-4564-a5be-bffc37c6db74");
            set => throw new NotSupportedException();
        }

        public override Guid WcmdUpgradeCode
        {
            get => new Guid("fab6bc09-a300-48b2-8fa9-3f44d0bc7933");
            set => throw new NotSupportedException();
        }

        public override Guid WallMonitorUpgradeCode
        {
            // Last component code; a new component needs its own new GUID here.
            get => new Guid("9b9ae01c-ba64-4c77-9504-0e60ec5084ed");
            set => throw new NotSupportedException();
        }
    }
}
