/*
 * Supplies the installer settings for this branding as fixed values: the EULA is shown, and each
 * installer component gets its own constant upgrade GUID. Every getter returns a literal, so the
 * values are identical on every read and in every build that compiles this class. Every setter
 * throws NotSupportedException, so the object is read-only even though the base declares setters.
 * The class holds no state and needs no initialisation or call order.
 */
using Shared.Branding.Infrastructure.Models;
using System;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
    /// <summary>
    /// Installer specification values.
    /// </summary>
    [XmlType("InstallerSpecificationDratefen")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        // If the EULA should be shown.
        public override bool ShowEULA
        {
            // Always true, so the base has no way to turn the EULA off for this branding.
            get { return true; }
            // Any assignment throws, including from code that fills the object property by
            // property.
            set { throw new NotSupportedException(); }
        }

        public override Guid AdminServiceUpgradeCode
        {
            // A new Guid is parsed from the literal on each read. A malformed literal would throw
            // FormatException only when the property is first read.
            get { return new Guid("9976fe53-ddf4-4b68-a81b-91bb00b24964"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid BootstrapperUpgradeCode
        {
            get { return new Guid("9e6e9315-2105-4928-81f6-5fab72fae971"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid ClientUpgradeCode
        {
            get { return new Guid("3f04df01-18d3-4b40-8e4e-28c12d8df90a"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid NordeviaAgentUpgradeCode
        {
            get { return new Guid("6ff8a5f3-dde0-47a1-903b-04ee972fb934"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid RavenDBUpgradeCode
        {
            get { return new Guid("26309a26-5222-48e9-9a59-5e124d23521f"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid ServerUpgradeCode
        {
            get { return new Guid("cc3b19be-e850-47e6-b5ec-b2fda9f7c7e2"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid WallUpgradeCode
        {
            get { return new Guid("4aa1daee-8ea9-4c6d-9aae-f2f3f8fdfc82"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid SecurityClientUpgradeCode
        {
            get { return new Guid("6ac25fa9-1c9c-4dee-9b26-4dd9b700e2b3"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid SecurityServerUpgradeCode
        {
            get { return new Guid("f7300e9d-125a-49c1-a125-9fd15e0aeb3d"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid TelnetServerUpgradeCode
        {
            get { return new Guid("dfb286d9-daa9-4b06-84f4-c083a7304122"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid WcmdUpgradeCode
        {
            get { return new Guid("3201bf3c-13e5-465a-b74e-49fd41fe5966"); }
            set { throw new NotSupportedException(); }
        }

        public override Guid WallMonitorUpgradeCode
        {
            // This is the last of the upgrade codes. Each one is a separate literal, so editing
            // one leaves the others unchanged.
            get { return new Guid("b74bd14f-9855-4037-af38-6eb29ec4f066"); }
            set { throw new NotSupportedException(); }
        }
    }
}
