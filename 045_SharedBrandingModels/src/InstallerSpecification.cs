/*
 * Fixes the installer identity for this branding: the EULA is always shown, and each installed
 * component has a hard-coded upgrade code GUID. Every setter throws NotSupportedException, so the
 * values are read-only in practice even though the base declares setters. Any code that assigns
 * them fails, including XML deserialization that supplies one of these elements.
 */
using System;
using System.Xml.Serialization;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    /// <summary>
    /// Sets the name XmlSerializer uses for this type in place of the class name.
    /// </summary>
    [XmlType("InstallerSpecificationMelvirix")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// The getter holds no stored state, so it always returns true, and assigning a value
        /// throws.
        /// </summary>
        public override bool ShowEULA { get => true; set => throw new NotSupportedException(); }

        /// <summary>
        /// A new Guid is parsed on each read, but from the same literal, so the value never changes
        /// between calls. Windows Installer relates versions of a product through its upgrade code,
        /// so editing any of these would stop newer installers from recognising existing installs.
        /// </summary>
        public override Guid AdminServiceUpgradeCode
        {
            get => new Guid("668D1ECA-DEA4-4548-B74B-95A7DB0522C0");
            set => throw new NotSupportedException();
        }
        public override Guid BootstrapperUpgradeCode
        {
            get => new Guid("1D9F7691-3697-4C10-AA36-62A20D6CC08C");
            set => throw new NotSupportedException();
        }
        public override Guid ClientUpgradeCode
        {
            get => new Guid("A68B071E-051A-4995-9408-4C0046EC3A54");
            set => throw new NotSupportedException();
        }
        public override Guid NordeviaAgentUpgradeCode
        {
            get => new Guid("CC116D46-3ED4-448E-AB07-32972C052459");
            set => throw new NotSupportedException();
        }
        public override Guid RavenDBUpgradeCode
        {
            // The lowercase hex in this literal makes no difference: Guid parsing ignores case, so
            // the result equals the all-uppercase form.
            get => new Guid("18530C9A-39B0-44ee-BD65-95AC42B1B7BD");
            set => throw new NotSupportedException();
        }
        public override Guid ServerUpgradeCode
        {
            get => new Guid("62AB3319-1B48-440C-A02D-203FEC595997");
            set => throw new NotSupportedException();
        }
        public override Guid WallUpgradeCode
        {
            get => new Guid("C42200A2-0687-48B1-89E9-467A898BE994");
            set => throw new NotSupportedException();
        }
        public override Guid SecurityClientUpgradeCode
        {
            get => new Guid("D7342F8B-0E7F-43E7-9E9B-F813DC79C2F7");
            set => throw new NotSupportedException();
        }
        public override Guid SecurityServerUpgradeCode
        {
            get => new Guid("5DAFBA51-9F2D-4F16-B420-B7726D83997E");
            set => throw new NotSupportedException();
        }
        public override Guid TelnetServerUpgradeCode
        {
            get => new Guid("F2D3CF08-82C3-41FE-9143-B036F07AC7D8");
            set => throw new NotSupportedException();
        } 
        public override Guid WcmdUpgradeCode
        {
            get => new Guid("D6BB8666-20CD-4205-ABD9-F2B6E77B57F7");
            set => throw new NotSupportedException();
        }
        public override Guid WallMonitorUpgradeCode
        {
            get => new Guid("5817BBD3-85DD-4CEE-BC96-F199E131C410");
            set => throw new NotSupportedException();
        }
    }
}
