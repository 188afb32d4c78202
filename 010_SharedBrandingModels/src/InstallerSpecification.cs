/*
 * Fixes the installer settings for this branding: the EULA is always shown, and each installable
 * component has a constant upgrade GUID. Every getter parses the same literal on each read, so
 * repeated reads return equal values. Every setter throws NotSupportedException, so no value can
 * be changed after construction, and any assignment, including one an XML deserializer makes while
 * reading an element for one of these properties, fails instead of being ignored.
 */
using System;
using System.Xml.Serialization;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    /// <summary>
    /// Gives this class its own XML type name in serialized output, distinct from the class name.
    /// </summary>
    [XmlType("InstallerSpecificationTaltavik")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        public override Boolean ShowEULA
        {
            get => true;
            // Rejecting assignment keeps the value fixed even when a caller, or a deserializer,
            // tries to set it.
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// A new Guid is parsed from the literal on each read; the result always compares equal to
        /// earlier reads.
        /// </summary>
        public override Guid AdminServiceUpgradeCode
        {
            get => new Guid("b4d39726-476e-4f03-94a1-250047558cbe");
            set => throw new NotSupportedException();
        }

        public override Guid BootstrapperUpgradeCode
        {
            get => new Guid("081eed5e-6f39-484a-9556-e4dddd69d0b4");
            set => throw new NotSupportedException();
        }

        public override Guid ClientUpgradeCode
        {
            get => new Guid("dde2d711-40df-488e-a671-7c027797c0ba");
            set => throw new NotSupportedException();
        }

        public override Guid NordeviaAgentUpgradeCode
        {
            get => new Guid("49427087-3441-447d-910a-529c33f767c4");
            set => throw new NotSupportedException();
        }

        public override Guid RavenDBUpgradeCode
        {
            get => new Guid("12b43aaa-1042-47d2-8181-92fecf549f68");
            set => throw new NotSupportedException();
        }

        public override Guid WallUpgradeCode
        {
            get => new Guid("9bc8b71d-8041-4ead-8aae-c56524e039d3");
            set => throw new NotSupportedException();
        }

        public override Guid ServerUpgradeCode
        {
            get => new Guid("913628ef-fe6f-4c78-81c7-8c6d9012c22e");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityClientUpgradeCode
        {
            get => new Guid("8152d9b6-4d72-4692-bb5e-0332345a53c9");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityServerUpgradeCode
        {
            get => new Guid("ae22ebd8-9e7e-41d0-bd53-fcec23489053");
            set => throw new NotSupportedException();
        }

        public override Guid TelnetServerUpgradeCode
        {
            get => new Guid("e7a91662-f840-422b-92e4-c204f893289e");
            set => throw new NotSupportedException();
        }

        public override Guid WcmdUpgradeCode
        {
            get => new Guid("aec94f5b-1a23-4bc3-8244-8eaf4d69e01f");
            set => throw new NotSupportedException();
        }

        public override Guid WallMonitorUpgradeCode
        {
            // Like every other upgrade code here, read-only in practice; changing a literal gives
            // that component a different identity.
            get => new Guid("4caf2235-7793-4700-a4fc-6514435d597e");
            set => throw new NotSupportedException();
        }
    }
}
