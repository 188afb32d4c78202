/*
 * Fixes one variant's installer identity: a flag to show the licence agreement and one
 * upgrade-code GUID per installable component, all twelve values distinct. Each getter returns a
 * constant, so repeated reads always agree. Each setter throws NotSupportedException, so any
 * assignment, including through the base type as a deserializer would, fails rather than changing
 * a value.
 */
using System;
using System.Xml.Serialization;

using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    /// <summary>
    /// XmlType gives this subclass its own type name in XML produced by XmlSerializer, so it is
    /// told apart from other subclasses of the same base.
    /// </summary>
    [XmlType("InstallerSpecificationQUABEFEN")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// Always true for this variant; code that tries to turn the agreement off by assignment
        /// gets an exception instead.
        /// </summary>
        public override bool ShowEULA
        {
            get
            {
                return true;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid AdminServiceUpgradeCode
        {
            get
            {
                // A new Guid is parsed from the string on every read; the literal must stay a
                // valid GUID string or this getter throws FormatException.
                return new Guid("d4227a0a-e089-43c9-8596-bbb8a2a782cc");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid BootstrapperUpgradeCode
        {
            get
            {
                return new Guid("8be1b996-8fe7-4130-8ff8-ed9ae484b310");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid ClientUpgradeCode
        {
            get
            {
                return new Guid("56564e03-b722-4c77-a48b-a2edf3f4add9");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid NordeviaAgentUpgradeCode
        {
            get
            {
                return new Guid("39fc5a35-cee2-4aa5-a1ea-303113c1ab02");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid RavenDBUpgradeCode
        {
            get
            {
                return new Guid("e6aba4b9-3d5f-4c79-8e89-d0f481cbe37a");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid WallUpgradeCode
        {
            get
            {
                return new Guid("7b76def1-a216-4f00-af73-df0881e3754b");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid ServerUpgradeCode
        {
            get
            {
                // This literal is upper-case unlike the others, but Guid parsing ignores hex case,
                // so it yields the same kind of value.
                return new Guid("A0AF3D15-D247-4397-914D-4742B38B4BB3");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid SecurityClientUpgradeCode
        {
            get
            {
                return new Guid("a690c1b3-592f-4794-8bba-327c12a51704");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid SecurityServerUpgradeCode
        {
            get
            {
                return new Guid("2cdd81b1-789d-49a5-8623-89df7e6af33e");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid TelnetServerUpgradeCode
        {
            get
            {
                return new Guid("40345f55-73b8-42ad-ad1b-2de66e630d62");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid WcmdUpgradeCode
        {
            get
            {
                return new Guid("d4913b28-5eae-4e6e-a175-22a76d319735");
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override Guid WallMonitorUpgradeCode
        {
            get
            {
                return new Guid("1acabb7f-87d1-4cbb-8dab-26950c43b8a4");
            }
            set
            {
                // Like every setter in this class, this one rejects writes, so the upgrade codes
                // come only from these literals and cannot be altered after construction.
                throw new NotSupportedException();
            }
        }
    }
}
