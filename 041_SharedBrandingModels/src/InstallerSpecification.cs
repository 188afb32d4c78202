/*
 * Fixes the installer settings: the EULA flag is always true, and each upgrade code is a constant
 * GUID. Every setter throws NotSupportedException, so any code that assigns these properties,
 * whether directly or through a serializer, fails instead of overriding them. No field stores the
 * values. Each getter returns the same value on every call.
 */
using System;

using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// Assigning false or true throws NotSupportedException; only reading is supported.
        /// </summary>
        public override bool ShowEULA
        {
            get => true;
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// The Guid is parsed from its string on every read. Parsing this fixed string always
        /// yields an equal value, but a malformed edit to the literal would only show up as a
        /// FormatException when the property is first read.
        /// </summary>
        public override Guid AdminServiceUpgradeCode
        {
            get => new Guid("E0099A5B-5041-4A8F-BB61-1C9993B671D7");
            set => throw new NotSupportedException();
        }
        public override Guid BootstrapperUpgradeCode
        {
            get => new Guid("FED27D97-0917-4017-84AB-D45C83B884A4");
            set => throw new NotSupportedException();
        }
        public override Guid ClientUpgradeCode
        {
            get => new Guid("E1C76FC4-1E4A-476A-AD92-13F0EFECF52A");
            set => throw new NotSupportedException();
        }
        public override Guid NordeviaAgentUpgradeCode
        {
            get => new Guid("39353480-8D3E-4CE3-9E53-CAD13D2525ED");
            set => throw new NotSupportedException();
        }
        public override Guid RavenDBUpgradeCode
        {
            get => new Guid("F3EBB1B6-6ED4-4cf9-ACF3-7143BBEECE04");
            set => throw new NotSupportedException();
        }
        public override Guid WallUpgradeCode
        {
            get => new Guid("94843ABD-113E-484C-BFB4-68A001E2AA31");
            set => throw new NotSupportedException();
        }
        public override Guid ServerUpgradeCode
        {
            get => new Guid("A0AF3D15-D247-4397-914D-4742B38B4BB3");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityClientUpgradeCode
        {
            get => new Guid("6B950642-A4E2-44DC-96ED-7AD7F0DAB109");
            set => throw new NotSupportedException();
        }
        public override Guid SecurityServerUpgradeCode
        {
            get => new Guid("CA83FB18-8875-4003-8F81-A13B186D0AA3");
            set => throw new NotSupportedException();
        }
        public override Guid TelnetServerUpgradeCode
        {
            get => new Guid("9D8C9782-16E8-4752-B138-573768B7855B");
            set => throw new NotSupportedException();
        }
        public override Guid WcmdUpgradeCode
        {
            get => new Guid("79010C02-3BFC-482D-AA88-68804B2CFC70");
            set => throw new NotSupportedException();
        }
        /// <summary>
        /// Same pattern as the codes above: a fixed GUID that cannot be assigned.
        /// </summary>
        public override Guid WallMonitorUpgradeCode
        {
            get => new Guid("D8CFD0B5-124E-4852-A4D8-A74AD55C7C5A");
            set => throw new NotSupportedException();
        }
    }
}
