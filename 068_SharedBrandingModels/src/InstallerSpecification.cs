/*
 * Pins installer settings for this brand: the EULA is always shown, and each component has a
 * constant GUID. Every getter parses a literal on each call, and every setter throws
 * NotSupportedException. No value can be changed through the object. This includes XmlSerializer
 * deserialization, which fails if the XML supplies any of these properties.
 */
namespace Shared.Branding.Models
{
    using Shared.Branding.Infrastructure.Models;
    using System;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The distinct XML type name keeps this subclass apart from other InstallerSpecificationBase
    /// types during serialization.
    /// </summary>
    [XmlType("InstallerSpecificationTELLERA")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// The setter throws, so the value stays true.
        /// </summary>
        public override bool ShowEULA { get { return true; } set { throw new NotSupportedException(); } }
        /// <summary>
        /// A new Guid is parsed per call, but every call returns an equal value.
        /// </summary>
        public override Guid AdminServiceUpgradeCode { get { return new Guid("b2993ec7-5365-4f89-997d-6121d7395788"); } set { throw new NotSupportedException(); } }
        public override Guid BootstrapperUpgradeCode { get { return new Guid("36455972-aa5b-4d33-a4dd-341aacdfd280"); } set { throw new NotSupportedException(); } }
        public override Guid ClientUpgradeCode { get { return new Guid("2d33edda-109e-4c4c-a772-b1929297467d"); } set { throw new NotSupportedException(); } }
        public override Guid NordeviaAgentUpgradeCode { get { return new Guid("b6bea930-b658-42c1-a318-8699755308e9"); } set { throw new NotSupportedException(); } }
        /// <summary>
        /// Guid parsing ignores hex letter case, so the mixed-case literals here and on 71 give
        /// ordinary values.
        /// </summary>
        public override Guid RavenDBUpgradeCode { get { return new Guid("1BB7C3FD-4FE1-43bc-8614-59755EEF7614"); } set { throw new NotSupportedException(); } }
        public override Guid SecurityClientUpgradeCode { get { return new Guid("0eaaba19-0dd7-4c62-a6e2-124fa062e041"); } set { throw new NotSupportedException(); } }
        public override Guid SecurityServerUpgradeCode { get { return new Guid("10f370ed-1ff5-44be-9b30-7d3589ca12ce"); } set { throw new NotSupportedException(); } }
        public override Guid ServerUpgradeCode { get { return new Guid("6431E0E3-9104-4c8c-8A08-46852637897A"); } set { throw new NotSupportedException(); } }
        public override Guid TelnetServerUpgradeCode { get { return new Guid("8835506e-fd27-4998-a137-16faa304dbf9"); } set { throw new NotSupportedException(); } }
        public override Guid WcmdUpgradeCode { get { return new Guid("e083d1b9-1509-4584-8dc9-3501f98fac1f"); } set { throw new NotSupportedException(); } }
        public override Guid WallMonitorUpgradeCode { get { return new Guid("bff0cacc-689d-48f0-a25d-3caa660e97ff"); } set { throw new NotSupportedException(); } }
        /// <summary>
        /// Like every other GUID here, a changed value must be edited in the literal, because
        /// assignment throws.
        /// </summary>
        public override Guid WallUpgradeCode { get { return new Guid("7562510b-38fe-433a-96dd-63a9481c5647"); } set { throw new NotSupportedException(); } }
    }
}
