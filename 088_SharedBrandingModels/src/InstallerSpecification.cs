/*
 * Fixes this brand's installer settings: the EULA is always shown and each installable component
 * gets a hard-coded upgrade GUID. XmlType gives the class a brand-specific XML name so it can be
 * told apart from other installer specifications. Every setter throws NotSupportedException, so
 * values can only be read; assigning one, for example while deserialising a matching XML element,
 * fails.
 */
using System;
using System.Xml.Serialization;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    [XmlType("InstallerSpecificationCALVAVIO")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// The setter overrides a settable base property but throws, so the getter's value cannot
        /// be changed.
        /// </summary>
        public override bool ShowEULA { get { return true; } set { throw new NotSupportedException(); } }
        /// <summary>
        /// A new Guid is parsed from the literal on every read; the results compare equal, so
        /// callers always see the same upgrade code for this component.
        /// </summary>
        public override Guid AdminServiceUpgradeCode { get { return new Guid("82c6ec37-249a-4c75-bd25-aeec6125e0a2"); } set { throw new NotSupportedException(); } }
        public override Guid BootstrapperUpgradeCode { get { return new Guid("7d8340ca-d872-4451-8d19-f10f75006b01"); } set { throw new NotSupportedException(); } }
        public override Guid ClientUpgradeCode { get { return new Guid("103f639e-0873-4b1f-86bb-a380f61861cb"); } set { throw new NotSupportedException(); } }
        public override Guid NordeviaAgentUpgradeCode { get { return new Guid("6d740b4f-0325-4c5d-9106-6b7375e41d31"); } set { throw new NotSupportedException(); } }
        public override Guid RavenDBUpgradeCode { get { return new Guid("a770d798-9ad3-479e-a6ba-c87ebe3a44e6"); } set { throw new NotSupportedException(); } }
        public override Guid ServerUpgradeCode { get { return new Guid("138bc736-73d9-4ec6-b45f-7a52640a57d5"); } set { throw new NotSupportedException(); } }
        public override Guid WallUpgradeCode { get { return new Guid("c82a854c-bb92-4798-bd2d-a99aa6145155"); } set { throw new NotSupportedException(); } }
        public override Guid SecurityClientUpgradeCode { get { return new Guid("061f6566-bff7-41f3-bba6-90eaedd56933"); } set { throw new NotSupportedException(); } }
        public override Guid SecurityServerUpgradeCode { get { return new Guid("8360fb59-4b7c-40b8-8ae8-4162e0d073f0"); } set { throw new NotSupportedException(); } }
        public override Guid TelnetServerUpgradeCode { get { return new Guid("7fbcaef9-021e-4476-aa4a-4bcbeed37059"); } set { throw new NotSupportedException(); } }
        public override Guid WcmdUpgradeCode { get { return new Guid("ae2502cc-bb8e-4cf3-b055-e24108f4641b"); } set { throw new NotSupportedException(); } }
        public override Guid WallMonitorUpgradeCode { get { return new Guid("8e94a71a-d5bb-4619-8ee0-4d74007ac765"); } set { throw new NotSupportedException(); } }
    }
}
