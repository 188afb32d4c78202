/*
 * Fixes installer settings as constants. ShowEULA always reports true, and each upgrade-code
 * getter parses its own literal GUID, so the value is the same on every read. Every setter throws
 * NotSupportedException, so any assignment fails, including one made during XML deserialization.
 * The XmlType attribute gives this type its own serialized name.
 */
#region

using System;
using System.Xml.Serialization;
using Shared.Branding.Infrastructure.Models;

#endregion

namespace Shared.Branding.Models
{
    [XmlType("InstallerSpecificationDemo")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        #region Public Properties (overrides)

        public override bool ShowEULA
        {
            get => true;
            // Throws for any value, even true, so this setting cannot be changed at run time.
            set => throw new NotSupportedException();
        }

        public override Guid AdminServiceUpgradeCode
        {
            // A new Guid is parsed from the same string on each read, so repeated reads are equal
            // even though nothing is cached.
            get => new Guid("9EC1627A-C031-490C-AB29-E14B52B0CAA9");
            set => throw new NotSupportedException();
        }

        public override Guid BootstrapperUpgradeCode
        {
            get => new Guid("49132FBA-1B14-4273-8349-60AFEAD906B4");
            set => throw new NotSupportedException();
        }

        public override Guid ClientUpgradeCode
        {
            get => new Guid("E37BB2B8-2120-41BA-8524-84D61C6A39AA");
            set => throw new NotSupportedException();
        }

        public override Guid NordeviaAgentUpgradeCode
        {
            get => new Guid("FD75CA33-6910-4F4D-9FD6-974FCA01173C");
            set => throw new NotSupportedException();
        }

        public override Guid RavenDBUpgradeCode
        {
            // Guid parsing ignores case, so the lowercase "41cc" gives the same value as "41CC".
            get => new Guid("303053DF-59DF-41cc-8314-F64EA84AF435");
            set => throw new NotSupportedException();
        }

        public override Guid ServerUpgradeCode
        {
            get => new Guid("AB12B2CE-AC0E-4585-B8BC-BC6D77F75CFF");
            set => throw new NotSupportedException();
        }

        public override Guid WallUpgradeCode
        {
            get => new Guid("BEC505A6-5A76-4220-A16A-93A1CFADAFE0");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityClientUpgradeCode
        {
            get => new Guid("19A4E353-B86B-4C32-B47A-6427173141AF");
            set => throw new NotSupportedException();
        }

        public override Guid SecurityServerUpgradeCode
        {
            get => new Guid("B1FF1DAB-EDD8-4338-99E9-D52F16B015B1");
            set => throw new NotSupportedException();
        }

        public override Guid TelnetServerUpgradeCode
        {
            get => new Guid("BB6A095D-F9CD-4B6D-BED3-1B9EB3C4D80B");
            set => throw new NotSupportedException();
        }

        public override Guid WcmdUpgradeCode
        {
            get => new Guid("DA589785-20A4-44BA-A833-10A177993D1E");
            set => throw new NotSupportedException();
        }

        public override Guid WallMonitorUpgradeCode
        {
            // To change any of these codes, edit the literal itself, because assigning the
            // property always throws.
            get => new Guid("05846493-5ACF-4407-BA42-ABA8A49283ED");
            set => throw new NotSupportedException();
        }

        #endregion
    }
}
