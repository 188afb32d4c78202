using Shared.Branding.Infrastructure.Models;
using System;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
    [XmlType("InstallerSpecificationWelveNix")]
	public sealed class InstallerSpecification : InstallerSpecificationBase
	{
        public override bool ShowEULA
        {
            get { return false; }
            set { throw new NotSupportedException(); } //This should never get set
        }

        public override Guid AdminServiceUpgradeCode
        {
            get { return new Guid("C110B1CC-C777-4551-9A0B-F7B3BA2BE89F"); }
            set { throw new NotSupportedException(); } //This should never get set
        }

        public override Guid BootstrapperUpgradeCode
		{
			get{ return new Guid("3D7B00FE-27D9-47A8-8ACA-8A8C677130B0");}
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid ClientUpgradeCode
		{
			get { return new Guid("632186C1-9904-47F5-988D-40D4DB7650BE"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid NordeviaAgentUpgradeCode
		{
			get { return new Guid("2865E40D-D464-4B9F-A6F1-0A6EF6B991E9"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid RavenDBUpgradeCode
		{
			get { return new Guid("2FDCC97F-513E-4ae2-BCC3-01D4F601D658"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid ServerUpgradeCode
		{
			get { return new Guid("D71F6159-C82E-450A-B2E4-78CE932F6BAC"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid WallUpgradeCode
		{
			get { return new Guid("BC779475-D11A-4AFE-B0CD-DB2463DECEEF"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid SecurityClientUpgradeCode
		{
			get { return new Guid("8D24CE78-B135-4DAE-9591-C900D4AF1B47"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid SecurityServerUpgradeCode
		{
			get { return new Guid("6062A8AB-5F98-4469-8843-B32CEF8D0C74"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid TelnetServerUpgradeCode
		{
			get { return new Guid("46051C3C-0D33-4249-A623-2508EBD68F81"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid WcmdUpgradeCode
		{
			get { return new Guid("C72ED0AA-7629-44EE-AB4F-BB7A15D2DDA2"); }
			set { throw new NotSupportedException(); } //This should never get set
		}

		public override Guid WallMonitorUpgradeCode
		{
			get { return new Guid("7946D6F6-DE71-4F98-8169-67480DD32ABB"); }
			set { throw new NotSupportedException(); } //This should never get set
		}
	}
}
