/*
 * Supplies fixed installer settings for this branding: ShowEULA reports false, and each of the
 * twelve upgrade-code properties returns its own constant GUID, with no two GUIDs in this class
 * the same. The base declares setters, so each override keeps one, but every setter throws
 * NotSupportedException, which makes the properties read-only in practice. The XmlType attribute
 * names the type for XML serialization. If deserialized XML carries any of these elements, the
 * setter call throws rather than overwriting the constant.
 */
using Shared.Branding.Infrastructure.Models;
using System;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
    [XmlType("InstallerSpecificationSentry")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// If set to true, this should display the customary EULA to the user after the licence information/install
        /// path has been provided.  If set to false, install should be immediate
        /// </summary>
        public override bool ShowEULA
        {
            get
            {
                // Fixed at false, so by the summary above, install proceeds without the EULA step
                // for this branding.
                return false;
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid AdminServiceUpgradeCode
        {
            get
            {
                // new Guid(string) parses the literal on every read and yields an equal value each
                // time, so compare results by value, not by reference.
                return new Guid("3bb2a4a0-6545-418c-8ea0-f5d63d0842f8");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                // Same guard as ShowEULA: the getter is the only source of the value.
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid BootstrapperUpgradeCode
        {
            get
            {
                // A malformed literal here would throw FormatException on first read, not at build
                // time.
                return new Guid("70133ad8-3e7a-4319-9d07-637065f748cd");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid ClientUpgradeCode
        {
            get
            {
                // When changing a code, keep it distinct from the other eleven in this class.
                return new Guid("1b3725a2-a55e-447d-a060-60d286aa3c95");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                // Assignments throw, so configuration cannot override this code.
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid NordeviaAgentUpgradeCode
        {
            get
            {
                return new Guid("815dc01c-e33f-4d49-b362-f86e60cb7c4a");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid RavenDBUpgradeCode
        {
            get
            {
                // Each getter builds a fresh Guid struct, and nothing is cached between reads.
                return new Guid("39208f74-7da7-4a0b-88cf-f56398c6dcd4");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid WallUpgradeCode
        {
            get
            {
                return new Guid("22eeeadb-58a2-4fbd-a39c-6877ee9ba302");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid ServerUpgradeCode
        {
            get
            {
                // Same parse-per-read pattern as the other upgrade codes.
                return new Guid("8c80ab68-8042-45be-ba28-1d0804cc56a3");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid SecurityClientUpgradeCode
        {
            get
            {
                return new Guid("ba8ef1a2-cbfe-402f-bc7a-9cdcd8f0f028");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid SecurityServerUpgradeCode
        {
            get
            {
                return new Guid("4af343f4-fc18-48c8-8e50-e4281954bc73");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid TelnetServerUpgradeCode
        {
            get
            {
                // The literal must stay in the standard hyphenated 8-4-4-4-12 hex form that new
                // Guid(string) accepts.
                return new Guid("836b5e8a-a1cd-4c2f-aeda-b61492ebaddc");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid WcmdUpgradeCode
        {
            get
            {
                return new Guid("3b4d3457-7416-4f6a-a55d-97846f20511d");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                // Same NotSupportedException guard as every other setter in this class.
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }

        public override Guid WallMonitorUpgradeCode
        {
            get
            {
                // The last of the twelve upgrade codes, and it is distinct from each of the
                // others.
                return new Guid("c4765538-5243-4b0d-a26c-78ec7a7e1767");
            }
            set
            {
#pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
                throw new NotSupportedException();
#pragma warning restore CA1065 // Do not raise exceptions in unexpected locations
            }
        }
    }
}
