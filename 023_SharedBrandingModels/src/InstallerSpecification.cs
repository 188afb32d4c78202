using Shared.Branding.Infrastructure.Models;
using System;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
    /// <summary>
    /// OEM specific data used during the Install phase only
    /// </summary>
    [XmlType("InstallerSpecificationMelvorix")]
    public sealed class InstallerSpecification : InstallerSpecificationBase
    {
        /// <summary>
        /// True to show the EULA pages, as well as requiring the
        /// EULA license to be accepted.
        /// </summary>
        public override bool ShowEULA
        {
            get { return true; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The AdminServiceMsiHelpers upgrade product code guid - fixed in OEM assembly
        /// </summary>
        public override Guid AdminServiceUpgradeCode
        {
            get { return new Guid("ca1e492c-c554-461a-adbd-7972407d11d6"); }
            set { throw new NotSupportedException();  }
        }

        /// <summary>
        /// The Bootstrapper installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid BootstrapperUpgradeCode
        {
            get { return new Guid("a258a5a3-4cc6-4062-a682-d95fa819f9a5"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The Client installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid ClientUpgradeCode
        {
            get { return new Guid("f28f9701-b6e1-46e4-aa5b-a328d344ef30"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The NordeViaAgent installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid NordeviaAgentUpgradeCode
        {
            get { return new Guid("59984f41-e455-434c-81d0-6608715bd733"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The RavenDB installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid RavenDBUpgradeCode
        {
            get { return new Guid("28c96971-d80f-4414-bb0e-d2579d140924"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The Server installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid ServerUpgradeCode
        {
            get { return new Guid("e54c1431-c842-40ad-8b7b-5554abb0fe95"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The Wall installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid WallUpgradeCode
        {
            get { return new Guid("ea02795c-9796-448b-8cd4-9293ba317014"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The SecurityClient installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid SecurityClientUpgradeCode
        {
            get { return new Guid("8830d64e-09a5-43ef-8588-b2e46e54c69f"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The SecurityServer installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid SecurityServerUpgradeCode
        {
            get { return new Guid("a4edc2b5-2945-43db-8b3a-edec8c52d6ac"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The TelnetServer installer upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid TelnetServerUpgradeCode
        {
            get { return new Guid("7e3246bc-2a7b-4b95-a98a-9cd8776e251d"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The Wcmd upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid WcmdUpgradeCode
        {
            get { return new Guid("eb681d48-2138-427a-9f0a-590a9d2b3079"); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The WallMonitor upgrade guid code guid - fixed in OEM
        /// assembly
        /// </summary>
        public override Guid WallMonitorUpgradeCode
        {
            get { return new Guid("0ed8f434-cea8-46d0-b5fc-b481597ec382"); }
            set { throw new NotSupportedException(); }
        }
    }
}
